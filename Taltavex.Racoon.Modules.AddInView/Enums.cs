using System;

namespace Taltavex.Racoon.Modules.AddInView
{
	/// <summary>
	/// Patient sex.
	/// </summary>
	[Flags]
	public enum Sex
	{
		/// <summary>
		/// Not set.
		/// </summary>
		NotSet = 0x0000,
		/// <summary>
		/// Male.
		/// </summary>
		Male = 0x0001,
		/// <summary>
		/// Female.
		/// </summary>
		Female = 0x0002,
	}

	/// <summary>
	/// Resource type of the <see cref="Contracts.IResourceRecord"/> object.
	/// </summary>
	[Flags]
	public enum FileType
	{
		/// <summary>
		/// The file type us undefined
		/// </summary>
		Undefined = 0x0000,
		/// <summary>
		/// The file is an image.
		/// </summary>
		Image = 0x0001,
		/// <summary>
		/// The file is a video.
		/// </summary>
		Video = 0x0002,
		/// <summary>
		/// The file is not an image or a video.. It is an attachment.
		/// </summary>
		Other = Image | Video,
	}

	/// <summary>
	/// Action selectiong status
	/// </summary>
	[Flags]
	public enum OperationType
	{
		/// <summary>
		/// New action will be created.
		/// </summary>
		CreateNew = 0,
		/// <summary>
		/// Action parameter will be passed and user settings will be reset.
		/// </summary>
		CreateBasedOn = 1,
		/// <summary>
		/// Record will be viewed from a list.
		/// </summary>
		ViewExisting = 2,
		/// <summary>
		/// Existin record will be edited.
		/// </summary>
		EditExisting = 3,
	}

	/// <summary>
	/// Type of access to the <see cref="Contracts.IActionRecord"/> record.
	/// </summary>
	[Flags]
	public enum AccessMode
	{
		/// <summary>
		/// The records is opened for read-write access.
		/// </summary>
		ReadWrite = 0,
		/// <summary>
		/// The records is opened for read-only access.
		/// </summary>
		ReadOnly = 1,
	}
}

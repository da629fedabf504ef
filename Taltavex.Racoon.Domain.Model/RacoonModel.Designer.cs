#pragma warning disable 1591

namespace Taltavex.Racoon.Domain.Model
{
	#region Entities
	#region RacoonAction
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RacoonModel", Name="RacoonAction")]
	[global::System.Serializable]
	public partial class RacoonAction : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new RacoonAction object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="patientID">Initial value of the PatientID property.</param>
		/// <param name="dataFormat">Initial value of the DataFormat property.</param>
		/// <param name="dataVersion">Initial value of the DataVersion property.</param>
		/// <param name="creationTime">Initial value of the CreationTime property.</param>
		/// <param name="modificationTime">Initial value of the ModificationTime property.</param>
		/// <param name="data">Initial value of the Data property.</param>
		public static RacoonAction CreateRacoonAction(global::System.Int32 id, global::System.Int32 patientID, global::System.Int32 dataFormat, global::System.Int32 dataVersion, global::System.DateTime creationTime, global::System.DateTime modificationTime, global::System.Byte[] data)
		{
			RacoonAction racoonAction = new RacoonAction();
			racoonAction.ID = id;
			racoonAction.PatientID = patientID;
			racoonAction.DataFormat = dataFormat;
			racoonAction.DataVersion = dataVersion;
			racoonAction.CreationTime = creationTime;
			racoonAction.ModificationTime = modificationTime;
			racoonAction.Data = data;
			return racoonAction;
		}

		#endregion

		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (_ID != value)
				{
					OnIDChanging(value);
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
					OnIDChanged();
				}
			}
		}
		private global::System.Int32 _ID;
		partial void OnIDChanging(global::System.Int32 value);
		partial void OnIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 PatientID
		{
			get
			{
				return _PatientID;
			}
			set
			{
				OnPatientIDChanging(value);
				ReportPropertyChanging("PatientID");
				_PatientID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("PatientID");
				OnPatientIDChanged();
			}
		}
		private global::System.Int32 _PatientID;
		partial void OnPatientIDChanging(global::System.Int32 value);
		partial void OnPatientIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 DataFormat
		{
			get
			{
				return _DataFormat;
			}
			set
			{
				OnDataFormatChanging(value);
				ReportPropertyChanging("DataFormat");
				_DataFormat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DataFormat");
				OnDataFormatChanged();
			}
		}
		private global::System.Int32 _DataFormat;
		partial void OnDataFormatChanging(global::System.Int32 value);
		partial void OnDataFormatChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 DataVersion
		{
			get
			{
				return _DataVersion;
			}
			set
			{
				OnDataVersionChanging(value);
				ReportPropertyChanging("DataVersion");
				_DataVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DataVersion");
				OnDataVersionChanged();
			}
		}
		private global::System.Int32 _DataVersion;
		partial void OnDataVersionChanging(global::System.Int32 value);
		partial void OnDataVersionChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime CreationTime
		{
			get
			{
				return _CreationTime;
			}
			set
			{
				OnCreationTimeChanging(value);
				ReportPropertyChanging("CreationTime");
				_CreationTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CreationTime");
				OnCreationTimeChanged();
			}
		}
		private global::System.DateTime _CreationTime;
		partial void OnCreationTimeChanging(global::System.DateTime value);
		partial void OnCreationTimeChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime ModificationTime
		{
			get
			{
				return _ModificationTime;
			}
			set
			{
				OnModificationTimeChanging(value);
				ReportPropertyChanging("ModificationTime");
				_ModificationTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ModificationTime");
				OnModificationTimeChanged();
			}
		}
		private global::System.DateTime _ModificationTime;
		partial void OnModificationTimeChanging(global::System.DateTime value);
		partial void OnModificationTimeChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Byte[] Data
		{
			get
			{
				return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Data);
			}
			set
			{
				OnDataChanging(value);
				ReportPropertyChanging("Data");
				_Data = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Data");
				OnDataChanged();
			}
		}
		private global::System.Byte[] _Data;
		partial void OnDataChanging(global::System.Byte[] value);
		partial void OnDataChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "PatientAction", "Patient")]
		public Patient Patient
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Patient>("RacoonModel.PatientAction", "Patient").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Patient>("RacoonModel.PatientAction", "Patient").Value = value;
			}
		}
		/// <summary>
		/// Not for direct use by user code
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMember()]
		public global::System.Data.Objects.DataClasses.EntityReference<Patient> PatientReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Patient>("RacoonModel.PatientAction", "Patient");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Patient>("RacoonModel.PatientAction", "Patient", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "ActionFile", "File")]
		public global::System.Data.Objects.DataClasses.EntityCollection<RacoonFile> Files
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RacoonFile>("RacoonModel.ActionFile", "File");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RacoonFile>("RacoonModel.ActionFile", "File", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "ActionAction", "ParentAction")]
		public global::System.Data.Objects.DataClasses.EntityCollection<RacoonAction> ChildActions
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RacoonAction>("RacoonModel.ActionAction", "ParentAction");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RacoonAction>("RacoonModel.ActionAction", "ParentAction", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "ActionAction", "ChildAction")]
		public global::System.Data.Objects.DataClasses.EntityCollection<RacoonAction> ParentActions
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RacoonAction>("RacoonModel.ActionAction", "ChildAction");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RacoonAction>("RacoonModel.ActionAction", "ChildAction", value);
				}
			}
		}

		#endregion

	}

	#endregion

	#region RacoonFile
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RacoonModel", Name="RacoonFile")]
	[global::System.Serializable]
	public partial class RacoonFile : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new RacoonFile object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="isLocal">Initial value of the IsLocal property.</param>
		/// <param name="filetype">Initial value of the Filetype property.</param>
		public static RacoonFile CreateRacoonFile(global::System.Int32 id, global::System.Boolean isLocal, global::System.Int32 filetype)
		{
			RacoonFile racoonFile = new RacoonFile();
			racoonFile.ID = id;
			racoonFile.IsLocal = isLocal;
			racoonFile.Filetype = filetype;
			return racoonFile;
		}

		#endregion

		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (_ID != value)
				{
					OnIDChanging(value);
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
					OnIDChanged();
				}
			}
		}
		private global::System.Int32 _ID;
		partial void OnIDChanging(global::System.Int32 value);
		partial void OnIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Byte[] Data
		{
			get
			{
				return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Data);
			}
			set
			{
				OnDataChanging(value);
				ReportPropertyChanging("Data");
				_Data = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Data");
				OnDataChanged();
			}
		}
		private global::System.Byte[] _Data;
		partial void OnDataChanging(global::System.Byte[] value);
		partial void OnDataChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String Metadata
		{
			get
			{
				return _Metadata;
			}
			set
			{
				OnMetadataChanging(value);
				ReportPropertyChanging("Metadata");
				_Metadata = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Metadata");
				OnMetadataChanged();
			}
		}
		private global::System.String _Metadata;
		partial void OnMetadataChanging(global::System.String value);
		partial void OnMetadataChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean IsLocal
		{
			get
			{
				return _IsLocal;
			}
			set
			{
				OnIsLocalChanging(value);
				ReportPropertyChanging("IsLocal");
				_IsLocal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsLocal");
				OnIsLocalChanged();
			}
		}
		private global::System.Boolean _IsLocal;
		partial void OnIsLocalChanging(global::System.Boolean value);
		partial void OnIsLocalChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 Filetype
		{
			get
			{
				return _Filetype;
			}
			set
			{
				OnFiletypeChanging(value);
				ReportPropertyChanging("Filetype");
				_Filetype = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Filetype");
				OnFiletypeChanged();
			}
		}
		private global::System.Int32 _Filetype;
		partial void OnFiletypeChanging(global::System.Int32 value);
		partial void OnFiletypeChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "ActionFile", "Action")]
		public global::System.Data.Objects.DataClasses.EntityCollection<RacoonAction> Actions
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RacoonAction>("RacoonModel.ActionFile", "Action");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RacoonAction>("RacoonModel.ActionFile", "Action", value);
				}
			}
		}

		#endregion

	}

	#endregion

	#region RacoonSetting
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RacoonModel", Name="RacoonSetting")]
	[global::System.Serializable]
	public partial class RacoonSetting : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new RacoonSetting object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="key">Initial value of the Key property.</param>
		/// <param name="value">Initial value of the Value property.</param>
		/// <param name="userID">Initial value of the UserID property.</param>
		public static RacoonSetting CreateRacoonSetting(global::System.Int32 id, global::System.String key, global::System.String value, global::System.Int32 userID)
		{
			RacoonSetting racoonSetting = new RacoonSetting();
			racoonSetting.ID = id;
			racoonSetting.Key = key;
			racoonSetting.Value = value;
			racoonSetting.UserID = userID;
			return racoonSetting;
		}

		#endregion

		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (_ID != value)
				{
					OnIDChanging(value);
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
					OnIDChanged();
				}
			}
		}
		private global::System.Int32 _ID;
		partial void OnIDChanging(global::System.Int32 value);
		partial void OnIDChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Key
		{
			get
			{
				return _Key;
			}
			set
			{
				OnKeyChanging(value);
				ReportPropertyChanging("Key");
				_Key = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Key");
				OnKeyChanged();
			}
		}
		private global::System.String _Key;
		partial void OnKeyChanging(global::System.String value);
		partial void OnKeyChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Value
		{
			get
			{
				return _Value;
			}
			set
			{
				OnValueChanging(value);
				ReportPropertyChanging("Value");
				_Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Value");
				OnValueChanged();
			}
		}
		private global::System.String _Value;
		partial void OnValueChanging(global::System.String value);
		partial void OnValueChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 UserID
		{
			get
			{
				return _UserID;
			}
			set
			{
				OnUserIDChanging(value);
				ReportPropertyChanging("UserID");
				_UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UserID");
				OnUserIDChanged();
			}
		}
		private global::System.Int32 _UserID;
		partial void OnUserIDChanging(global::System.Int32 value);
		partial void OnUserIDChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.Runtime.Serialization.DataMember()]
		[global::System.Xml.Serialization.SoapIgnore]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("RacoonModel", "UserRacoonSettings", "User")]
		public User User
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("RacoonModel.UserRacoonSettings", "User").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("RacoonModel.UserRacoonSettings", "User").Value = value;
			}
		}
		/// <summary>
		/// Not for direct use by user code
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMember()]
		public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("RacoonModel.UserRacoonSettings", "User");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("RacoonModel.UserRacoonSettings", "User", value);
				}
			}
		}

		#endregion

	}

	#endregion

	#endregion
}

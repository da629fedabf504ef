/*
 * Converts one value at a time between the audio library's channel enums and the audiometer's ear
 * and output enums. Each method maps a fixed list of members and throws InvalidOperationException
 * for any other value, so a new enum member needs a matching case here. Only some methods are
 * extension methods; the rest must be called through the class name.
 */
using System;
using Taltavex.Audio.DataTypes;

namespace Taltavex.Audiometer.Common
{
	public static class EnumConversions
	{
		public static ChannelTarget ToChannelTarget(ChannelSide side)
		{
			if (side == ChannelSide.Left)
			{
				return ChannelTarget.Left;
			}
			if (side == ChannelSide.Right)
			{
				return ChannelTarget.Right;
			}
			throw new InvalidOperationException("Unsupported channel side.");
		}

		public static ChannelTarget ToChannelTarget(ChannelPriority priority)
		{
			if (priority == ChannelPriority.Primary)
			{
				return ChannelTarget.Primary;
			}
			if (priority == ChannelPriority.Secondary)
			{
				return ChannelTarget.Secondary;
			}
			throw new InvalidOperationException("Unsupported channel priority.");
		}

		/// <summary>
		/// Ear.Binaural and any other value besides Left and Right throw, because a channel side is
		/// only left or right.
		/// </summary>
		public static ChannelSide ToChannelSide(this Ear ear)
		{
			if (ear == Ear.Left)
			{
				return ChannelSide.Left;
			}
			if (ear == Ear.Right)
			{
				return ChannelSide.Right;
			}
			throw new InvalidOperationException("Unsupported ear.");
		}

		public static Ear ToEar(this ChannelSide side)
		{
			if (side == ChannelSide.Left)
			{
				return Ear.Left;
			}
			if (side == ChannelSide.Right)
			{
				return Ear.Right;
			}
			throw new InvalidOperationException("Unsupported channel side.");
		}

		/// <summary>
		/// Swaps sides; unlike the Ear overload it has no binaural case and is not an extension
		/// method.
		/// </summary>
		public static ChannelSide ToOpposite(ChannelSide side)
		{
			if (side == ChannelSide.Left)
			{
				return ChannelSide.Right;
			}
			if (side == ChannelSide.Right)
			{
				return ChannelSide.Left;
			}
			throw new InvalidOperationException("Unsupported channel side.");
		}

		/// <summary>
		/// Binaural has no opposite side, so it maps to itself.
		/// </summary>
		public static Ear ToOpposite(this Ear ear)
		{
			switch (ear)
			{
			case Ear.Left:
				return Ear.Right;
			case Ear.Right:
				return Ear.Left;
			case Ear.Binaural:
				return Ear.Binaural;
			default:
				throw new InvalidOperationException("Unsupported ear.");
			}
		}

		public static AudioChannel ToAudioChannel(ChannelSide side)
		{
			if (side == ChannelSide.Left)
			{
				return AudioChannel.Left;
			}
			if (side == ChannelSide.Right)
			{
				return AudioChannel.Right;
			}
			throw new InvalidOperationException("Unsupported channel side.");
		}

		/// <summary>
		/// All three air outputs collapse to Air, so the result no longer tells headphones,
		/// high-frequency and insert apart.
		/// </summary>
		public static Conduction ToConduction(this OutputType output)
		{
			switch (output)
			{
			case OutputType.AirHeadphones:
			case OutputType.AirHighFrequency:
			case OutputType.AirInsert:
				return Conduction.Air;
			case OutputType.Bone:
				return Conduction.Bone;
			case OutputType.FreeField:
				return Conduction.FreeField;
			default:
				throw new InvalidOperationException("Unsupported output type.");
			}
		}

		public static LogicalOutputType ToLogicalOutput(OutputType output)
		{
			switch (output)
			{
			case OutputType.AirHeadphones:
				return LogicalOutputType.AirHeadphones;
			case OutputType.AirHighFrequency:
				return LogicalOutputType.AirHighFrequency;
			case OutputType.AirInsert:
				return LogicalOutputType.AirInsert;
			case OutputType.Bone:
				return LogicalOutputType.Bone;
			default:
				// FreeField is handled in the default branch and returns FreeField; only values
				// outside the five listed outputs throw.
				if (output != OutputType.FreeField)
				{
					throw new InvalidOperationException("Unsupported output type.");
				}
				return LogicalOutputType.FreeField;
			}
		}
	}
}

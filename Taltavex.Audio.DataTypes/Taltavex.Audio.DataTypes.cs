/*
 * Declares the shared value types of the audio data namespace. These are plain enumerations for
 * channels, sound sources, output routing and modes, two byte-backed bit sets named Diode and
 * Relay, and a record identifier contract with a validity check. None of these types holds logic,
 * so callers compare or combine their numeric values directly.
 */
#region Taltavex.Audio.DataTypes.AudioChannel
namespace Taltavex.Audio.DataTypes {
    public enum AudioChannel {
        /// <summary>
        /// Undefined is zero, so default and uninitialized AudioChannel values read as Undefined.
        /// No member stands for both channels.
        /// </summary>
        Undefined = 0,Left = 0x1,Right = 0x2
    }
}
#endregion
#region Taltavex.Audio.DataTypes.BitMode
namespace Taltavex.Audio.DataTypes {
    public enum BitMode {
        BPS16 = 0x0,BPS24 = 0x1
    }
}
#endregion
#region Taltavex.Audio.DataTypes.ButtonState
namespace Taltavex.Audio.DataTypes {
    public enum ButtonState {
        /// <summary>
        /// Pressed is zero, so a default-initialized ButtonState reads as Pressed rather than
        /// Released.
        /// </summary>
        Pressed = 0x0,Released = 0x1
    }
}
#endregion
#region Taltavex.Audio.DataTypes.ChannelJoinMode
namespace Taltavex.Audio.DataTypes {
    public enum ChannelJoinMode {
        /// <summary>
        /// JoinOnBoth equals JoinOnLeft | JoinOnRight (1 | 2 = 3), so a mask test for either side's
        /// bit also matches JoinOnBoth.
        /// </summary>
        NoJoin = 0x0,JoinOnLeft = 0x1,JoinOnRight = 0x2,JoinOnBoth = 0x3
    }
}
#endregion
#region Taltavex.Audio.DataTypes.DecibelMode
namespace Taltavex.Audio.DataTypes {
    public enum DecibelMode {
        SoundPressureLevel = 0x0,HearingLevel = 0x1
    }
}
#endregion
#region Taltavex.Audio.DataTypes.Diode
namespace Taltavex.Audio.DataTypes {
    public enum Diode : byte {
        /// <summary>
        /// Every member except None is a distinct bit of the byte, so several can be ORed into one
        /// value. For example, HeadsetLeft | Playing gives 0x81.
        /// </summary>
        None = 0,HeadsetLeft = 0x1,HeadsetRight = 0x2,BoneLeft = 0x4,BoneRight = 0x8,FreeFieldLeft = 0x10,FreeFieldRight = 0x20,ExtRange = 0x40,Playing = 0x80
    }
}
#endregion
#region Taltavex.Audio.DataTypes.FilterType
namespace Taltavex.Audio.DataTypes {
    public enum FilterType {
        PinkNoise = 0x0,NarrowbandNoise = 0x1,TENNoise = 0x2
    }
}
#endregion
#region Taltavex.Audio.DataTypes.LogicalOutputType
namespace Taltavex.Audio.DataTypes {
    public enum LogicalOutputType {
        Undefined = 0x0,FreeField = 0x1,Bone = 0x2,AirHeadphones = 0x3,AirHighFrequency = 0x4,AirInsert = 0x5
    }
}
#endregion
#region Taltavex.Audio.DataTypes.PulseState
namespace Taltavex.Audio.DataTypes {
    public enum PulseState {
        StartBase = 0x0,EndBase = 0x1,StartAltered = 0x2,EndAltered = 0x3
    }
}
#endregion
#region Taltavex.Audio.DataTypes.Relay
namespace Taltavex.Audio.DataTypes {
    public enum Relay : byte {
        /// <summary>
        /// Like-named members use different bits than in Diode: HeadsetRight is 0x8 here but 0x2
        /// there, and BoneLeft is 0x2 here but 0x4 there. Casting one type's byte to the other
        /// therefore does not keep names.
        /// </summary>
        None = 0,HeadsetLeft = 0x1,BoneLeft = 0x2,BoneRight = 0x4,HeadsetRight = 0x8,FreeFieldLeft = 0x10,FreeFieldRight = 0x20,InsertLeft = 0x40,InsertRight = 0x80
    }
}
#endregion
#region Taltavex.Audio.DataTypes.SoundFormat
namespace Taltavex.Audio.DataTypes {
    public enum SoundFormat {
        Unknown = 0x0,WAVE = 0x1
    }
}
#endregion
#region Taltavex.Audio.DataTypes.SoundType
namespace Taltavex.Audio.DataTypes {
    public enum SoundType {
        Undefined = 0x0,Sinus = 0x1,NarrowbandNoise = 0x2,WhiteNoise = 0x3,WaveFile = 0x4,Silence = 0x5,PinkNoise = 0x6,TENNoise = 0x7,LineInput = 0x8
    }
}
#endregion
#region Taltavex.Audio.DataTypes.TransducerChannel
namespace Taltavex.Audio.DataTypes {
    public enum TransducerChannel {
        /// <summary>
        /// Common is numerically Left | Right (1 | 2 = 3).
        /// </summary>
        Undefined = 0x0,Left = 0x1,Right = 0x2,Common = 0x3
    }
}
#endregion
#region Taltavex.Audio.DataTypes.TransducerType
namespace Taltavex.Audio.DataTypes {
    public enum TransducerType {
        Undefined = 0x0,LeftRightOutput = 0x1,CommonOutput = 0x2
    }
}
#endregion
#region Taltavex.Audio.DataTypes.TurboType
namespace Taltavex.Audio.DataTypes {
    public enum TurboType {
        Primary = 0x0,Secondary = 0x1
    }
}
#endregion
#region Taltavex.Audio.DataTypes.IDs.IRecordID
namespace Taltavex.Audio.DataTypes.IDs {
    public interface IRecordID {
        /// <summary>
        /// Read-only, so an implementer alone decides what counts as valid.
        /// </summary>
        bool IsValid {
            get;
        }
    }
}
#endregion

/*
 * Abstract key for a point on a curve, carrying its curve's ID; the XmlInclude attributes let
 * XmlSerializer write and read the four subclasses through this base type.
 */
using System.Xml.Serialization;

namespace Taltavex.Audiometer.Common.Points
{
	[XmlInclude(typeof(TonePointID))]
	[XmlInclude(typeof(SpeechPointID))]
	[XmlInclude(typeof(FreeModePointID))]
	[XmlInclude(typeof(BekesyPointID))]
	public abstract class PointID
	{
		private Curves.CurveID _curveID;

		public Curves.CurveID CurveID
		{
			get
			{
				return _curveID;
			}
			set
			{
				_curveID = value;
			}
		}

		public abstract override bool Equals(object obj);

		public abstract override int GetHashCode();
	}
}

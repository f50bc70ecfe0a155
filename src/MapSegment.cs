/*
 * One step of a traced map: a heading, a distance, an optional arc radius and sweep side, a line
 * code and a pen.
 */
using System.Windows.Media;
namespace FastMapDotNet
{
	internal class MapSegment
	{
		public double Distance
		{
			get;
			set;
		}
		public double Radius
		{
			get;
			set;
		}
		public double Direction
		{
			get
			{
				// Combines the parts into radians; for example, 12° 30' 0" gives 12.5°, about
				// 0.218 radians.
				double degrees = this.Degrees + this.Minutes / 60.0 + this.Seconds / 3600.0;
				return degrees * System.Math.PI / 180.0;
			}
		}
		public int Degrees
		{
			get;
			set;
		}
		public int Minutes
		{
			get;
			set;
		}
		public int Seconds
		{
			get;
			set;
		}
		public SweepDirection RotateDirection
		{
			get;
			set;
		}
		public int Line
		{
			get;
			set;
		}
		public MapPen Pen
		{
			get;
			set;
		}
		public MapSegment()
		{
			this.Pen = new MapPen();
		}
	}
}

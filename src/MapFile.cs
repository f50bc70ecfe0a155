/*
 * Holds the ordered list of segments that make up one map; the list starts empty.
 */
using System.Collections.Generic;
namespace FastMapDotNet
{
	internal class MapFile
	{
		private List<MapSegment> segments;
		internal List<MapSegment> Segments
		{
			get
			{
				return this.segments;
			}
			set
			{
				this.segments = value;
			}
		}
		public MapFile()
		{
			this.segments = new List<MapSegment>();
		}
	}
}

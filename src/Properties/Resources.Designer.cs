using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Tribes.Properties
{
	// Strongly-typed access to Properties/Resources.resx (blank placeholder images).
	internal class Resources
	{
		static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("Tribes.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static Bitmap painting_171 { get { return (Bitmap)ResourceManager.GetObject("painting_171", Culture); } }
		internal static Bitmap painting_39 { get { return (Bitmap)ResourceManager.GetObject("painting_39", Culture); } }
		internal static Bitmap Life1 { get { return (Bitmap)ResourceManager.GetObject("Life1", Culture); } }
		internal static Bitmap Rang16 { get { return (Bitmap)ResourceManager.GetObject("Rang16", Culture); } }
		internal static Bitmap Archon { get { return (Bitmap)ResourceManager.GetObject("Archon", Culture); } }
	}
}

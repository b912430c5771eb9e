/*
 * Holds a button name, its rectangle, a controller bitmap and a button bitmap; the constructor
 * just copies its four arguments into settable properties.
 */
using System.Drawing;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	public class Xbox360ControllerButtonInfo
	{
		public string Name { get; set; }
		public Rectangle RectangleArea { get; set; }
		public Bitmap ControllerImage { get; set; }
		public Bitmap ButtonImage { get; set; }

		public Xbox360ControllerButtonInfo(string name, Rectangle rectangleArea, Bitmap controllerImage, Bitmap buttonImage)
		{
			this.Name = name;
			this.RectangleArea = rectangleArea;
			this.ControllerImage = controllerImage;
			this.ButtonImage = buttonImage;
		}
	}
}

namespace Peldelia.Xna
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>Saves the last frame shown at each new press of the capture key.</summary>
    public class ScreenCapture : GameComponent
    {
        public Keys CaptureKey;
        public ImageFileFormat FileFormat;
        public string FileName;
        public bool IncrementFileName;
        bool down;

        public override void Update()
        {
            bool down = Keyboard.GetState().IsKeyDown(this.CaptureKey);
            if (down && !this.down)
            {
                string extension = "." + this.FileFormat.ToString().ToLower();
                // With IncrementFileName, the first number not yet taken goes before the extension.
                int number = 0;
                while (this.IncrementFileName && File.Exists(this.FileName + number + extension))
                    number++;
                string file = this.FileName + (this.IncrementFileName ? number.ToString() : "") + extension;
                ImageFormat format = (ImageFormat)new ImageFormatConverter().ConvertFromString(this.FileFormat.ToString());
                this.Game.GraphicsDevice.BackBuffer.Save(file, format);
            }
            this.down = down;
        }
    }
}

/* Designer code for Game1 */

namespace Peldelia.Examples.Example1
{
    using Microsoft.Xna.Framework;

    partial class Game1
    {
        #region Fields

        Microsoft.Xna.Framework.Components.GraphicsComponent graphics;
        TestGui testGui1;
        Xna.ScreenCapture screenCapture1;
        Xna.GuiComponent guiComponent1;

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.graphics = new Microsoft.Xna.Framework.Components.GraphicsComponent();
            this.guiComponent1 = new Peldelia.Xna.GuiComponent();
            this.testGui1 = new TestGui();
            this.screenCapture1 = new Peldelia.Xna.ScreenCapture();

            // Parameter of GraphicsComponent
            this.graphics.BackBufferHeight = 600;
            this.graphics.BackBufferWidth = 800;

            // Parameters of ScreenCapture
            this.screenCapture1.CaptureKey = Microsoft.Xna.Framework.Input.Keys.F12;
            this.screenCapture1.FileFormat = Microsoft.Xna.Framework.Graphics.ImageFileFormat.Png;
            this.screenCapture1.FileName = "screenshot";
            this.screenCapture1.IncrementFileName = true;

            this.GameComponents.Add(this.graphics);
            this.GameComponents.Add(this.guiComponent1);
            this.GameComponents.Add(this.testGui1);
            this.GameComponents.Add(this.screenCapture1);
        }

        #endregion
    }
}

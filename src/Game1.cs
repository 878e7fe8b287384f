namespace Peldelia.Examples.Example1
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Components;
    using Microsoft.Xna.Framework.Graphics;

    internal partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Testing some stuff...
        /// </summary>
        public Game1() : base()
        {
            // Builds and registers the graphics, GUI, test GUI and screen capture components; the
            // order they are added is the order they are kept in the component list.
            this.InitializeComponent();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <remarks>
        /// Update occurs once per frame and usually follows the Draw method.
        /// Basic Update behavior is to check for user input and update
        /// any game logic.
        /// </remarks>
        protected override void Update()
        {
            // Without this call no registered component is updated, so the GUI and the screenshot
            // key stop responding.
            UpdateComponents();
        }

        /// <summary>
        /// Allows the game to draw itself.
        /// </summary>
        /// <remarks>
        /// Draw occurs once per frame and usually **follows an Update** call.
        /// Basic Draw behavior is to render graphics to the screen.
        /// </remarks>
        protected override void Draw()
        {
            // Skips the frame when no usable device is available, so no drawing call runs against
            // a missing device.
            if (!this.graphics.EnsureDevice())
                return;

            this.graphics.GraphicsDevice.Clear(Color.CornflowerBlue);
            
            // Every component draws between BeginScene and EndScene; Present then shows the
            // finished back buffer.
            this.graphics.GraphicsDevice.BeginScene();
            
            this.DrawComponents();
            
            this.graphics.GraphicsDevice.EndScene();
            this.graphics.GraphicsDevice.Present();
        }
    }
}

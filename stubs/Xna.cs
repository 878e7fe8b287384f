/* Stand-in for the XNA Framework beta: a Windows Forms window with a System.Drawing back buffer. */

namespace Microsoft.Xna.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class GameComponent
    {
        public Game Game;

        public virtual void Start()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
        }
    }

    public class Game : IDisposable
    {
        public List<GameComponent> GameComponents = new List<GameComponent>();
        public Graphics.GraphicsDevice GraphicsDevice;
        public Form Window = new Form();

        public Game()
        {
            this.Window.MouseMove += (sender, e) => { Input.Mouse.State.X = e.X; Input.Mouse.State.Y = e.Y; };
            this.Window.MouseDown += (sender, e) => Input.Mouse.State.LeftButton = Input.ButtonState.Pressed;
            this.Window.MouseUp += (sender, e) => Input.Mouse.State.LeftButton = Input.ButtonState.Released;
            this.Window.KeyDown += (sender, e) => Input.Keyboard.Down.Add((Input.Keys)e.KeyValue);
            this.Window.KeyUp += (sender, e) => Input.Keyboard.Down.Remove((Input.Keys)e.KeyValue);
        }

        public void Run()
        {
            this.GameComponents.ForEach(component => { component.Game = this; component.Start(); });
            Timer timer = new Timer { Interval = 15, Enabled = true };
            timer.Tick += delegate
            {
                this.Update();
                this.Draw();
            };
            Application.Run(this.Window);
            timer.Dispose();
        }

        protected virtual void Update()
        {
        }

        protected virtual void Draw()
        {
        }

        protected void UpdateComponents()
        {
            this.GameComponents.ForEach(component => component.Update());
        }

        protected void DrawComponents()
        {
            this.GameComponents.ForEach(component => component.Draw());
        }

        public void Dispose()
        {
            this.Window.Dispose();
        }
    }
}

namespace Microsoft.Xna.Framework.Components
{
    public class GraphicsComponent : GameComponent
    {
        public int BackBufferWidth, BackBufferHeight;
        public Graphics.GraphicsDevice GraphicsDevice;

        public override void Start()
        {
            this.EnsureDevice();
            this.Game.Window.ClientSize = this.GraphicsDevice.BackBuffer.Size;
        }

        public bool EnsureDevice()
        {
            if (this.GraphicsDevice == null)
                this.Game.GraphicsDevice = this.GraphicsDevice = new Graphics.GraphicsDevice { Window = this.Game.Window, BackBuffer = new System.Drawing.Bitmap(this.BackBufferWidth, this.BackBufferHeight) };
            return !this.Game.Window.IsDisposed;
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    using System.Drawing;

    /// <summary>
    /// Here Color is a static class holding a single System.Drawing colour, unlike XNA, whose Color
    /// is a struct with many named colours.
    /// </summary>
    public static class Color
    {
        public static System.Drawing.Color CornflowerBlue = System.Drawing.Color.CornflowerBlue;
    }

    public enum ImageFileFormat
    {
        Png
    }

    public class GraphicsDevice
    {
        public Bitmap BackBuffer;
        public System.Windows.Forms.Control Window;

        public void Clear(System.Drawing.Color color)
        {
            using (Graphics graphics = Graphics.FromImage(this.BackBuffer))
                graphics.Clear(color);
        }

        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        public void Present()
        {
            using (Graphics graphics = this.Window.CreateGraphics())
                graphics.DrawImage(this.BackBuffer, 0, 0);
        }
    }
}

namespace Microsoft.Xna.Framework.Input
{
    using System.Collections.Generic;

    /// <summary>
    /// Only four key names are defined here, unlike the XNA Keys enum, which names the whole
    /// keyboard; the numbers match Windows key codes, so other keys still pass through as unnamed
    /// values.
    /// </summary>
    public enum Keys
    {
        Back = 8, Space = 32, Z = 90, F12 = 123
    }

    public enum ButtonState
    {
        Released, Pressed
    }

    public struct MouseState
    {
        public int X, Y;
        public ButtonState LeftButton;
    }

    public class KeyboardState
    {
        internal HashSet<Keys> Pressed = new HashSet<Keys>();

        public bool IsKeyDown(Keys key)
        {
            return this.Pressed.Contains(key);
        }
    }

    public static class Mouse
    {
        public static MouseState State;

        public static MouseState GetState()
        {
            return State;
        }
    }

    public static class Keyboard
    {
        public static HashSet<Keys> Down = new HashSet<Keys>();

        public static KeyboardState GetState()
        {
            return new KeyboardState { Pressed = new HashSet<Keys>(Down) };
        }
    }
}

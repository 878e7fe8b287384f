namespace Peldelia.Examples.Example1
{
    using System;
    using System.Drawing;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Peldelia.Gui;
    using Xunit;

    /// <summary>Runs Game1 with this component first, setting each frame's input, then closes it.</summary>
    public class Game1Tests : GameComponent
    {
        Game1 game = new Game1();
        Action[] steps;
        int frame;

        public override void Update()
        {
            if (this.frame < this.steps.Length)
                this.steps[this.frame++]();
            else
                this.Game.Dispose();
        }

        Bitmap Play(params Action[] steps)
        {
            Control.Controls.Clear();
            Keyboard.Down.Clear();
            Mouse.State = new MouseState();
            this.steps = steps;
            this.game.GameComponents.Insert(0, this);
            this.game.Run();
            return this.game.GraphicsDevice.BackBuffer;
        }

        static Action Pointer(int x, int y, int button)
        {
            return delegate { Mouse.State = new MouseState { X = x, Y = y, LeftButton = (ButtonState)button }; };
        }

        static Action Hold(params Keys[] keys)
        {
            return delegate { Keyboard.Down.Clear(); Keyboard.Down.UnionWith(keys); };
        }

        [Fact]
        public void StartDrawsTestGuiOnCornflowerBlue()
        {
            Bitmap frame = this.Play(Hold());
            Assert.Equal(Color.CornflowerBlue.ToArgb(), frame.GetPixel(10, 10).ToArgb());
            Color red = frame.GetPixel(700, 300);
            Assert.True(red.R > 130 && red.G + red.B == 0);
            // window b's navy, blended by its Alpha of 200
            Assert.InRange(frame.GetPixel(400, 370).G, 30, 45);
        }

        [Fact]
        public void DragMovesWindowByTitleBarAndRedBarFromInside()
        {
            this.Play(Pointer(150, 255, 1), Pointer(170, 285, 1), Pointer(170, 285, 0), Pointer(700, 400, 1), Pointer(690, 410, 1));
            Assert.Equal(new Point(120, 280), Control.Controls[1].Location);
            Assert.Equal(new Point(640, 60), Control.Controls[2].Location);
        }

        [Theory]
        [InlineData(150, 320, 1, "b:True button3:False red:True tick:False")] // "Button toggle"
        [InlineData(240, 315, 1, "b:True button3:True red:False tick:True")] // the tick box
        [InlineData(300, 315, 2, "b:True button3:True red:False tick:False")] // the label, twice
        [InlineData(490, 258, 1, "b:False button3:True red:True tick:False")] // the close button
        public void ClickingAControlDoesItsJob(int x, int y, int clicks, string state)
        {
            Action press = Pointer(x, y, 1), release = Pointer(x, y, 0);
            this.Play(press, release, clicks > 1 ? press : release, release);
            Control b = Control.Controls[1];
            Assert.Equal(state, string.Format("b:{0} button3:{1} red:{2} tick:{3}", b.Visible, b.Children[3].Visible, Control.Controls[2].Visible, ((TickBox)b.Children[4]).Ticked));
        }

        [Fact]
        public void InputBoxTypesNewKeysOnlyWhenFocused()
        {
            this.Play(Hold(Keys.Z), Pointer(150, 345, 1), Hold(Keys.Z, Keys.Space), Hold((Keys)'A', (Keys)'1'), Hold(Keys.Back));
            Assert.Equal(" 1", Control.Controls[1].Children[6].Text);
        }

        [Fact]
        public void F12SavesNumberedCapturesOncePerPress()
        {
            Array.ForEach(Directory.GetFiles(".", "screenshot*"), File.Delete);
            Bitmap frame = this.Play(Hold(Keys.F12), Hold(Keys.F12), Hold(), Hold(Keys.F12));
            Assert.False(File.Exists("screenshot2.png"));
            Bitmap saved = new Bitmap("screenshot1.png");
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, saved.RawFormat);
            Assert.Equal(frame.Size, saved.Size);
            Assert.Equal(frame.GetPixel(700, 300), saved.GetPixel(700, 300));
        }
    }
}

/*
 * Builds the example's GUI when the component starts: a preset test window, a blue draggable
 * window holding buttons, a tick box, a label and an input box, and a tall red bar. Each control
 * is configured and then given CreateControl, and children join the blue window by setting Parent
 * to it. The click handlers share the redWindow, button3 and tick fields, so the label and tick
 * box both change the red bar's visibility while one button shows and hides another.
 */
namespace Peldelia.Examples.Example1
{
    using Peldelia.Gui;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// Testing GUI component.
    /// </summary>
    public class TestGui : GameComponent
    {
        /// <summary>
        /// Kept as fields so the click handlers can reach these controls after Start returns.
        /// </summary>
        Window redWindow;
        Button button3;
        TickBox tick;

        public override void Start()
        {
            // TestWindow sets its own location and size in its constructor, so only creation and
            // image loading are needed here.
            TestWindow a = new TestWindow();
            a.CreateControl();
            a.LoadImage();

            Window b = new Window();

            b.Location = new System.Drawing.Point(100, 250);
            b.Size = new System.Drawing.Size(400, 128);
            b.Skin = Skin.GetPreset(Skin.Preset.Blue);
            b.Text = "Drag me around the screen...";

            b.CreateControl();

            b.LoadImage();
            b.Alpha = 200;

            // The top row of buttons sits at y 30 inside window b, at x 5, 135 and 265, so they
            // are 130 pixels apart.
            Button b3 = new Button();
            b3.Location = new System.Drawing.Point(135, 30);
            b3.Parent = b;
            b3.CreateControl();
            b3.LoadImage();

            Button b2 = new Button();
            b2.Location = new System.Drawing.Point(5, 30);
            b2.Parent = b;
            b2.CreateControl();
            b2.Text = "oook";

            Button b3a = new Button();
            b3a.Location = new System.Drawing.Point(5, 60);
            b3a.Parent = b;
            // Only this button turns GradientCreate off, and it does so before CreateControl.
            b3a.GradientCreate = false;
            b3a.CreateControl();
            b3a.Text = "Button toggle";
            b3a.Click += b3a_Click;

            this.button3 = new Button();
            button3.Location = new System.Drawing.Point(265, 30);
            button3.Parent = b;
            button3.Text = "Working Properly";
            button3.CreateControl();

            // The tick box and label share row y 60, and the label starts 20 pixels to the right
            // of the tick box.
            this.tick = new TickBox();
            tick.Location = new System.Drawing.Point(135, 60);
            tick.Parent = b;
            tick.CreateControl();
            tick.Click += tick_Click;

            Label label = new Label();
            label.Location = new System.Drawing.Point(155, 60);
            label.Parent = b;
            label.Text = "Big red bar on the right's visibility";
            label.Size = new System.Drawing.Size(180, 19);
            // Clicking the label text also works the tick box, through label_Click.
            label.Click += label_Click;
            label.Style = Style.Outline;
            label.Skin = Skin.GetPreset(Skin.Preset.Aero);
            label.CreateControl();

            InputBox ibox = new InputBox();
            ibox.Location = new System.Drawing.Point(5, 90);
            ibox.Parent = b;
            ibox.Size = new System.Drawing.Size(200, 19);
            ibox.CreateControl();

            // Create builds helper controls for window b, and each result still needs its own
            // CreateControl call.
            var factory = new Create();

            factory.TitleBar(b).CreateControl();

            factory.DragBox(b).CreateControl();

            var closeButton = factory.CloseButton(b);
            // The factory's close button hides the window; the empty cb_Click adds nothing.
            closeButton.Click += cb_Click;
            closeButton.CreateControl();

            // At x 650 with width 100, the red bar spans x 650 to 750 and y 50 to 550, which fits
            // inside the 800 by 600 back buffer.
            this.redWindow = new Window();
            redWindow.Location = new System.Drawing.Point(650, 50);
            redWindow.Size = new System.Drawing.Size(100, 500);
            redWindow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            redWindow.Skin = Peldelia.Gui.Skin.GetPreset(Peldelia.Gui.Skin.Preset.Red);
            redWindow.CreateControl();

            DragBox dragBoxWindow = new DragBox();
            dragBoxWindow.Parent = redWindow;
            // The drag box copies the red window's size, so it covers the same 100 by 500 area.
            dragBoxWindow.Size = redWindow.Size;
            dragBoxWindow.CreateControl();
        }

        void cb_Click(object sender, GuiEventArgs e)
        {
        }

        /// <summary>
        /// Flips the tick first and then copies it into the red bar's visibility, so the two match
        /// afterwards even if they differed before.
        /// </summary>
        void label_Click(object sender, GuiEventArgs e)
        {
            this.tick.Ticked = !this.tick.Ticked;

            this.redWindow.Visible = this.tick.Ticked;
        }


        /// <summary>
        /// Toggles the red bar from its own current visibility and does not read the tick's Ticked
        /// value.
        /// </summary>
        void tick_Click(object sender, GuiEventArgs e)
        {
            this.redWindow.Visible = !this.redWindow.Visible;
        }

        void b3a_Click(object sender, GuiEventArgs e)
        {
            this.button3.Visible = !this.button3.Visible;
        }

        void b_Click(object sender, GuiEventArgs e)
        {
            this.redWindow.Visible = !this.redWindow.Visible;
        }

        #region Component Designer code

        void InitializeComponent()
        {
        }

        #endregion
    }

    /// <summary>
    /// Window whose constructor places it at (100, 50) with a size of 200 by 100.
    /// </summary>
    public class TestWindow : Window
    {
        public TestWindow() : base()
        {
            this.Location = new System.Drawing.Point(100, 50);
            this.Size = new System.Drawing.Size(200, 100);
        }
    }
}

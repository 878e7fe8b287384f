namespace Peldelia.Gui
{
    using System.Drawing;

    /// <summary>
    /// Builds the parts of a window's title bar; the caller creates each.
    /// </summary>
    public class Create
    {
        public Label TitleBar(Window window)
        {
            Label bar = new Label();
            bar.Parent = window;
            bar.Size = new Size(window.Size.Width, 20);
            bar.Text = window.Text;
            return bar;
        }

        public DragBox DragBox(Window window)
        {
            DragBox box = new DragBox();
            box.Parent = window;
            box.Size = new Size(window.Size.Width, 20);
            return box;
        }

        /// <summary>
        /// A button at the title bar's right end that hides the window.
        /// </summary>
        public Button CloseButton(Window window)
        {
            Button button = new Button();
            button.Parent = window;
            button.Location = new Point(window.Size.Width - 18, 2);
            button.Size = new Size(16, 16);
            button.Text = "x";
            button.Click += (sender, e) => window.Visible = false;
            return button;
        }
    }
}

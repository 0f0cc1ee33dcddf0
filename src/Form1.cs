using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NeXtop
{
    public class Form1 : Form
    {
        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        private IContainer components;

        [STAThread]
        public static void Main()
        {
            Application.Run(new Form1());
        }

        public Form1()
        {
            // Load and Closed are the only places where the saved position is restored and stored.
            this.Load += this.Form1_Load;
            this.Closed += this.Form1_Closed;
            // InitializeComponent assigns the controls through the Button1 and TextBox1
            // properties, so their setters attach the event handlers here.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal virtual Button Button1
        {
            get
            {
                return this._Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._Button1 != null)
                {
                    this._Button1.Click -= this.Button1_Click;
                }
                this._Button1 = value;
                if (this._Button1 != null)
                {
                    this._Button1.Click += this.Button1_Click;
                }
            }
        }

        internal virtual TextBox TextBox1
        {
            get
            {
                return this._TextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._TextBox1 != null)
                {
                    this._TextBox1.Click -= this.TextBox1_Click;
                    this._TextBox1.KeyPress -= this.TextBox1_KeyPress;
                }
                this._TextBox1 = value;
                if (this._TextBox1 != null)
                {
                    this._TextBox1.Click += this.TextBox1_Click;
                    this._TextBox1.KeyPress += this.TextBox1_KeyPress;
                }
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(Form1));
            this.Button1 = new Button();
            this.TextBox1 = new TextBox();
            this.SuspendLayout();
            this.Button1.Location = new Point(112, 8);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(32, 24);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "Go!";
            this.TextBox1.Location = new Point(0, 8);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new Size(104, 20);
            this.TextBox1.TabIndex = 1;
            this.TextBox1.Text = "Enter Website Here";
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(144, 37);
            this.Controls.Add(this.TextBox1);
            this.Controls.Add(this.Button1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "NeXtop";
            this.ResumeLayout(false);
        }

        private void Saveposition()
        {
            // Values are stored as strings under the NeXtop/Geometry keys that Restoreposition
            // reads back.
            Interaction.SaveSetting("NeXtop", "Geometry", "Top", StringType.FromInteger(this.Location.Y));
            Interaction.SaveSetting("NeXtop", "Geometry", "Left", StringType.FromInteger(this.Location.X));
        }

        private void Restoreposition()
        {
            // The throwaway instance only supplies the designer's default width and height; it is
            // never shown, so its own Load handler does not run.
            Form1 form1 = new Form1();
            // Missing settings fall back to "0", which puts the window at the screen origin.
            // StartPosition is Manual, so this location is kept.
            this.SetBounds(IntegerType.FromString(Interaction.GetSetting("NeXtop", "Geometry", "Left", "0")), IntegerType.FromString(Interaction.GetSetting("NeXtop", "Geometry", "Top", "0")), form1.Width, form1.Height);
            form1.Dispose();
        }

        public void VisitLink()
        {
            // The list holds all 16 capitalisations of "http:", so the first five characters are
            // matched regardless of case; for example, "HtTp:" matches.
            ArrayList httpPrefixes = new ArrayList();
            httpPrefixes.Add("http:");
            httpPrefixes.Add("Http:");
            httpPrefixes.Add("hTtp:");
            httpPrefixes.Add("htTp:");
            httpPrefixes.Add("httP:");
            httpPrefixes.Add("HTtp:");
            httpPrefixes.Add("hTTp:");
            httpPrefixes.Add("htTP:");
            httpPrefixes.Add("HTTp:");
            httpPrefixes.Add("hTTP:");
            httpPrefixes.Add("HtTP:");
            httpPrefixes.Add("HTtP:");
            httpPrefixes.Add("HttP:");
            httpPrefixes.Add("HtTp:");
            httpPrefixes.Add("hTtP:");
            httpPrefixes.Add("HTTP:");
            if (httpPrefixes.Contains(Strings.Left(TextBox1.Text, 5)) || StringType.StrCmp(Strings.Left(TextBox1.Text, 6), "https:", true) == 0)
                MessageBox.Show("Please remove http: from address", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            else
            {
                Process.Start("http://" + TextBox1.Text);
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            VisitLink();
        }

        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key, so pressing Enter acts like clicking Go.
            if (e.KeyChar == '\r')
                VisitLink();
        }

        private void TextBox1_Click(object sender, EventArgs e)
        {
            // The box is cleared only when it still holds the exact, case-sensitive placeholder,
            // so text the user typed is never erased.
            if (StringType.StrCmp(TextBox1.Text, "Enter Website Here", false) == 0)
                TextBox1.Text = "";
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Restoreposition();
        }

        private void Form1_Closed(object sender, EventArgs e)
        {
            Saveposition();
        }
    }
}

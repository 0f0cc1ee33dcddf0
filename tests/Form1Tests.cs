using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NeXtop;
using Xunit;

public class Form1Tests
{
    static Form1 Open()
    {
        var form = new Form1();
        form.Show();
        return form;
    }

    static Control Find(Form form, string name) => form.Controls[name];

    static void Raise(Control control, string method, EventArgs e) =>
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

    [Fact]
    public void StartShowsTheWindow()
    {
        using (var form = Open())
        {
            Assert.Equal("NeXtop", form.Text);
            Assert.NotNull(form.Icon);
            Assert.Equal("Enter Website Here", Find(form, "TextBox1").Text);
            Assert.Equal("Go!", Find(form, "Button1").Text);
        }
    }

    [Fact]
    public void ClickingTheBoxClearsOnlyThePlaceholder()
    {
        using (var form = Open())
        {
            var box = Find(form, "TextBox1");
            Raise(box, "OnClick", EventArgs.Empty);
            Assert.Equal("", box.Text);
            box.Text = "example.org";
            Raise(box, "OnClick", EventArgs.Empty);
            Assert.Equal("example.org", box.Text);
        }
    }

    [Fact]
    public void GoAndEnterVisitTheAddress()
    {
        // Mono looks http://example.org up on PATH: a script standing there records each visit.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), log = Path.Combine(dir, "visits");
        Directory.CreateDirectory(Path.Combine(dir, "http:"));
        string script = Path.Combine(dir, "http:", "example.org");
        File.WriteAllText(script, "#!/bin/sh\necho visit >> '" + log + "'\n");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
        using (var form = Open())
        {
            var box = Find(form, "TextBox1");
            box.Text = "example.org";
            ((Button)Find(form, "Button1")).PerformClick();
            Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
            Raise(box, "OnKeyPress", new KeyPressEventArgs('a'));
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++) Thread.Sleep(100);
            Thread.Sleep(300);
            Assert.Equal(new[] { "visit", "visit" }, File.ReadAllLines(log));
        }
    }

    [Theory]
    [InlineData("HTtP://example.org")]
    [InlineData("hTTpS://example.org")]
    public void AnAddressWithHttpIsRefused(string address)
    {
        using (var form = Open())
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            Find(form, "TextBox1").Text = address;
            string title = null, message = null;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open != form)
                    {
                        title = open.Text;
                        message = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                        timer.Stop();
                        open.Close();
                        return;
                    }
            };
            timer.Start();
            ((Button)Find(form, "Button1")).PerformClick();
            Assert.Equal("Error", title);
            Assert.Equal("Please remove http: from address", message);
        }
    }

    [Fact]
    public void TheWindowOpensWhereItWasClosed()
    {
        var random = new Random();
        var place = new Point(random.Next(50, 400), random.Next(50, 300));
        var form = Open();
        form.Location = place;
        form.Close();
        using (var again = Open())
            Assert.Equal(place, again.Location);
    }
}

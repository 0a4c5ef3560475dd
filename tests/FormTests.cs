/*
 * Runs the client program end to end inside the test process. Each test writes client folders or a
 * certificate zip under a fresh home, clicks menu items and form buttons in code, then checks the
 * files under db and config, the generated .ovpn lines and the texts the message boxes showed. The
 * constructor recreates home and starts the answering timer before any test body runs, and Dispose
 * closes every form left open, so no test depends on another's files or windows. Parallel runs are
 * off because all tests share one home folder and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using k7vpn2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program as it joins itself: Form1's menu opens Form3, message boxes are answered
// by a timer (OK, or Yes to the delete question) and their texts kept in `messages`.
// HOME and MONO_IOMAP come from test.runsettings; stubs/install has set the registry.
public class FormTests : IDisposable
{
    static readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
    /// <summary>
    /// Trim drops backslashes at either end of app_dir, which Form1 joins by plain concatenation,
    /// so that Path.Combine appends it to home as an ordinary segment.
    /// </summary>
    static readonly string app = Path.Combine(home, Form3.app_dir.Trim('\\'));
    /// <summary>
    /// In the tests below, config holds each client's stamp, extracted certificates and .ovpn
    /// files, and db holds its config.txt and cert.zip.
    /// </summary>
    static readonly string config = Path.Combine(app, "config"), db = Path.Combine(app, "db");

    readonly List<string> messages = new List<string>();
    /// <summary>
    /// A message box can stay in OpenForms over several ticks, and HashSet.Add returning false
    /// keeps it from being recorded or clicked twice.
    /// </summary>
    readonly HashSet<Form> answered = new HashSet<Form>();
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, and a modal box runs its own message loop, so
    /// boxes raised inside a PerformClick that has not returned yet still get answered.
    /// </summary>
    readonly Timer answer = new Timer { Interval = 50 };
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Form1. Its menu is
    /// filled by the Load handler, which is why tests call Show before reading the menu.
    /// </summary>
    readonly Form1 form1 = new Form1();

    public FormTests()
    {
        // Guards the recursive delete below: if HOME were not applied, UserProfile would be a real
        // profile, and this stops the test before anything is removed.
        Assert.Equal("/tmp/vpnclient-test-home", home);
        if (Directory.Exists(home)) Directory.Delete(home, true);
        Directory.CreateDirectory(home);
        answer.Tick += (s, e) => {
            // ToList takes a snapshot because clicking closes the box and changes OpenForms during
            // enumeration. Boxes are recognised by a type named MessageBoxForm.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && answered.Add(f)).ToList()) {
                // msgbox_text is a private field of that type, read by reflection.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                // Yes is preferred so the delete confirmation is accepted, and every other box
                // gets OK. A box with neither button makes First throw inside the tick.
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == "Yes") ?? buttons.First(b => b.Text == "OK")).PerformClick();
            }
        };
        // Started here so boxes raised by a test's first click are already handled.
        answer.Start();
    }

    public void Dispose()
    {
        answer.Stop();
        // Copied first because closing a form removes it from OpenForms. This also closes form1
        // and any Form3 a test left open.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
    }

    /// <summary>
    /// These are the top-level texts in order: client folders first, Add New Client last.
    /// </summary>
    string[] menu_items() => form1.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

    /// <summary>
    /// Clicks a top-level item, or with cmd one of its dropdown entries. The test relies on the
    /// last Form3 in OpenForms being the one the click just opened.
    /// </summary>
    Form3 open(string text, string cmd = null)
    {
        ToolStripItem item = form1.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        if (cmd != null) item = ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == cmd);
        item.PerformClick();
        return Application.OpenForms.OfType<Form3>().Last();
    }

    /// <summary>
    /// Find also searches nested containers. Indexing [0] throws when the name is missing, so the
    /// test fails at the misspelled control.
    /// </summary>
    static T control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    /// <summary>
    /// Each field is name=value, split at the first '=' only, so a value containing '=' stays
    /// whole. Check boxes are checked only for exactly "True", combo boxes select the equal item
    /// ("comboBox_proto=TCP" selects "TCP"), and any other control gets its Text. The form is
    /// returned so calls chain into save.
    /// </summary>
    static Form3 set(Form3 form, params string[] fields)
    {
        foreach (string field in fields) {
            string[] kv = field.Split(new[] { '=' }, 2);
            Control c = form.Controls.Find(kv[0], true)[0];
            if (c is CheckBox box) box.Checked = kv[1] == "True";
            else if (c is ComboBox combo) combo.SelectedItem = kv[1];
            else c.Text = kv[1];
        }
        return form;
    }

    /// <summary>
    /// Every command acts through button_save, delete included, which is why the delete tests call
    /// save.
    /// </summary>
    static void save(Form3 form) => control<Button>(form, "button_save").PerformClick();

    // A client as save_form leaves it: config.txt in the db folder, config.stamp in the config folder.
    static void saved_client(string name, params string[] lines)
    {
        Directory.CreateDirectory(Path.Combine(db, name));
        // name= is always the first line, followed by the given lines in order.
        File.WriteAllLines(Path.Combine(db, name, "config.txt"), new[] { "name=" + name }.Concat(lines));
        Directory.CreateDirectory(Path.Combine(config, name));
        // Form1 checks only that the stamp exists, never its content.
        File.WriteAllText(Path.Combine(config, name, "config.stamp"), "ok");
    }

    /// <summary>
    /// Writes info.cfg and the four files it names, each holding its own name as content. The zip
    /// is created only once per test, so repeated calls return the same path and the same bytes,
    /// which the Add test compares with cert.zip.
    /// </summary>
    static string bundle()
    {
        string dir = Path.Combine(home, "bundle"), zip = Path.Combine(home, "bundle.zip");
        Directory.CreateDirectory(dir);
        // These names come back in the ovpn as the ca, cert, key and tls-auth lines.
        File.WriteAllText(Path.Combine(dir, "info.cfg"), "cname=c1\nkey=c1.key\ncrt=c1.crt\nta=ta.key\nca=ca.crt\n");
        foreach (string f in new[] { "c1.key", "c1.crt", "ta.key", "ca.crt" }) File.WriteAllText(Path.Combine(dir, f), f);
        if (!File.Exists(zip)) ZipFile.CreateFromDirectory(dir, zip);
        return zip;
    }

    /// <summary>
    /// A complete Add form: both alternate servers enabled, with the third server given a port but
    /// no name, two-factor auth on, TCP, 3DES and no auth digest.
    /// </summary>
    static readonly string[] office = {
        "textBox_client_name=office", "textBox_srv_ip1=vpn1.example.org", "textBox_port1=443",
        "checkBox_alt_server=True", "textBox_srv_ip2=vpn2.example.org", "textBox_port2=1195", "textBox_port3=1196",
        "checkBox_tf_auth=True", "comboBox_proto=TCP", "comboBox_cipher=3DES-192-CBC", "comboBox_auth=None" };

    void add_office()
    {
        form1.Show();
        // The bundle path is appended to the fields, and save then clicks button_save.
        save(set(open("Add New Client"), office.Concat(new[] { "textBox_cert=" + bundle() }).ToArray()));
    }

    /// <summary>
    /// suffix picks a sibling file such as .ovpn.bak.
    /// </summary>
    static string[] ovpn(string name, string suffix = "") => File.ReadAllLines(Path.Combine(config, name, name + ".ovpn" + suffix));

    [Fact]
    public void Main_window_lists_exactly_the_clients_whose_folder_holds_the_stamp()
    {
        saved_client("alpha");
        saved_client("beta");
        // beta keeps its folders but loses its stamp, and gamma exists only under db, so neither
        // may appear in the menu.
        File.Delete(Path.Combine(config, "beta", "config.stamp"));
        Directory.CreateDirectory(Path.Combine(db, "gamma"));
        form1.Show();
        Assert.Equal(new[] { "alpha", "Add New Client" }, menu_items());
        ToolStripMenuItem alpha = (ToolStripMenuItem)form1.MainMenuStrip.Items[0];
        Assert.Equal(new[] { "View", "Modify", "Delete" }, alpha.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
    }

    [Fact]
    public void View_shows_the_saved_values_with_save_disabled()
    {
        saved_client("alpha", "ip1=vpn1.example.org", "port1=443", "alt_server=True", "tf_auth=True", "ip2=vpn2.example.org",
            "port2=1195", "mtu=1400", "auth=SHA512", "proto=TCP", "cipher=AES-256-GCM", "cert_zip=/tmp/b.zip");
        form1.Show();
        Form3 f = open("alpha", "View");
        Assert.Equal(new[] { "alpha", "vpn1.example.org", "443", "vpn2.example.org", "1195", "1400", "/tmp/b.zip" },
            new[] { "textBox_client_name", "textBox_srv_ip1", "textBox_port1", "textBox_srv_ip2", "textBox_port2", "textBox_mtu", "textBox_cert" }
                .Select(n => control<TextBox>(f, n).Text));
        Assert.True(control<CheckBox>(f, "checkBox_alt_server").Checked && control<CheckBox>(f, "checkBox_tf_auth").Checked);
        // SelectedItem is compared as an object, so the combo items must be these same strings.
        Assert.Equal(new object[] { "SHA512", "TCP", "AES-256-GCM" },
            new[] { "comboBox_auth", "comboBox_proto", "comboBox_cipher" }.Select(n => control<ComboBox>(f, n).SelectedItem));
        // View only shows values: save is disabled and the name box is read-only.
        Assert.False(control<Button>(f, "button_save").Enabled);
        Assert.True(control<TextBox>(f, "textBox_client_name").ReadOnly);
    }

    [Fact]
    public void Delete_answered_yes_removes_both_folders_and_the_menu_item()
    {
        saved_client("alpha");
        saved_client("beta");
        form1.Show();
        // The timer answers Yes to the confirmation and then OK to the success box.
        save(open("alpha", "Delete"));
        Assert.Equal(new[] { "Deleting alpha. Are you sure ?", "Successfully deleted client alpha" }, messages);
        Assert.False(Directory.Exists(Path.Combine(config, "alpha")) || Directory.Exists(Path.Combine(db, "alpha")));
        // The menu is expected to be rebuilt without reopening form1.
        Assert.Equal(new[] { "beta", "Add New Client" }, menu_items());
    }

    [Fact]
    public void Delete_of_a_client_without_stamp_shows_its_error_and_removes_nothing()
    {
        saved_client("alpha");
        form1.Show();
        Form3 f = open("alpha", "Delete");
        // The stamp is removed after the form opens but before the click, so the check runs at
        // delete time, not when the menu is built.
        File.Delete(Path.Combine(config, "alpha", "config.stamp"));
        save(f);
        Assert.Equal("ERROR: Unable to locate cfgstamp", messages.Last());
        Assert.True(Directory.Exists(Path.Combine(config, "alpha")) && File.Exists(Path.Combine(db, "alpha", "config.txt")));
    }

    [Fact]
    public void Add_saves_the_client_extracts_the_bundle_and_writes_its_ovpn()
    {
        add_office();
        Assert.Equal("Successfully saved configuration", messages.Last());
        // ip3 is saved empty, and mtu is 1500 although the test never set it.
        Assert.Equal(new[] { "name=office", "ip1=vpn1.example.org", "port1=443", "alt_server=True", "tf_auth=True",
            "ip2=vpn2.example.org", "port2=1195", "ip3=", "port3=1196", "mtu=1500", "auth=None", "proto=TCP",
            "cipher=3DES-192-CBC", "cert_zip=" + bundle() }, File.ReadAllLines(Path.Combine(db, "office", "config.txt")));
        // The bundle is copied byte for byte into db as cert.zip.
        Assert.Equal(File.ReadAllBytes(bundle()), File.ReadAllBytes(Path.Combine(db, "office", "cert.zip")));
        Assert.True(File.Exists(Path.Combine(config, "office", "c1.key")) && File.Exists(Path.Combine(config, "office", "config.stamp")));
        string[] lines = ovpn("office");
        // no remote line for the third server: it has a port but no name
        Assert.Equal(new[] { "remote vpn1.example.org 443", "remote vpn2.example.org 1195" }, lines.Where(l => l.StartsWith("remote ")));
        // 3DES-192-CBC is written as DES-EDE3-CBC, and two-factor auth adds auth-user-pass.
        Assert.Subset(new HashSet<string>(lines), new HashSet<string> { "proto tcp", "cipher DES-EDE3-CBC", "auth none",
            "ca ca.crt", "cert c1.crt", "key c1.key", "tls-auth ta.key 1", "# two-factor-auth", "auth-user-pass" });
        // explicit-exit-notify is expected only with UDP, as the Modify test shows.
        Assert.DoesNotContain("explicit-exit-notify 1", lines);
        Assert.Equal(new[] { "office", "Add New Client" }, menu_items());
    }

    [Fact]
    public void Modify_loads_the_saved_values_and_saves_the_changes_keeping_the_old_ovpn()
    {
        add_office();
        Form3 f = open("office", "Modify");
        Assert.Equal("443", control<TextBox>(f, "textBox_port1").Text);
        Assert.Equal("TCP", control<ComboBox>(f, "comboBox_proto").SelectedItem);
        // Cleared so that Last refers only to boxes raised by this save.
        messages.Clear();
        save(set(f, "textBox_port1=8443", "checkBox_alt_server=False", "checkBox_tf_auth=False", "comboBox_proto=UDP", "comboBox_cipher=BLOWFISH-128-CBC", "textBox_mtu=1400"));
        Assert.Equal("Successfully saved configuration", messages.Last());
        Assert.Contains("port1=8443", File.ReadAllLines(Path.Combine(db, "office", "config.txt")));
        // Saving over an existing client keeps the previous ovpn as .ovpn.bak, still with port
        // 443.
        Assert.Contains("remote vpn1.example.org 443", ovpn("office", ".bak"));
        string[] lines = ovpn("office");
        // alternate servers disabled: their remote lines go, though their fields keep values
        Assert.Equal(new[] { "remote vpn1.example.org 8443" }, lines.Where(l => l.StartsWith("remote ")));
        // BLOWFISH-128-CBC becomes BF-CBC, UDP adds explicit-exit-notify 1, and an MTU of 1400
        // becomes tun-mtu.
        Assert.Subset(new HashSet<string>(lines), new HashSet<string> { "proto udp", "cipher BF-CBC", "explicit-exit-notify 1", "tun-mtu 1400" });
        Assert.DoesNotContain("auth-user-pass", lines);
    }

    [Fact]
    public void Save_with_a_bundle_that_fails_shows_its_error_not_success_and_writes_no_ovpn()
    {
        string broken = Path.Combine(home, "broken.zip"), no_ca = Path.Combine(home, "no_ca.zip");
        // broken is plain text under a .zip name, so extraction fails. no_ca is a real zip whose
        // info.cfg names no crt, ta or ca file.
        File.WriteAllText(broken, "not a zip");
        using (ZipArchive zip = ZipFile.Open(no_ca, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("info.cfg").Open())) w.Write("cname=c1\nkey=c1.key\n");
        form1.Show();
        // Each case uses its own client name, so files from one case cannot satisfy the next
        // check.
        foreach (var (name, zip, error) in new[] { ("one", broken, "Unable to extract certificates"), ("two", no_ca, "Invalid certificate bundle") }) {
            save(set(open("Add New Client"), "textBox_client_name=" + name, "textBox_srv_ip1=vpn1.example.org", "textBox_cert=" + zip));
            Assert.Equal("ERROR: " + error, messages.Last());
            Assert.False(File.Exists(Path.Combine(config, name, name + ".ovpn")));
        }
    }

    [Fact]
    public void Create_shows_validate_forms_message_and_saves_nothing()
    {
        // A config folder alone is enough for the name to count as taken.
        Directory.CreateDirectory(Path.Combine(config, "taken"));
        form1.Show();
        string[] valid = { "textBox_client_name=office", "textBox_srv_ip1=vpn1.example.org", "textBox_cert=" + bundle() };
        // set applies fields in order, so each case's fields override the valid ones. Each case
        // breaks one rule while every earlier check passes, so the expected message also pins the
        // order of validation; for example, the MTU of 1501 is rejected only because the bad ip2
        // is ignored.
        var cases = new[] {
            (new[] { "textBox_client_name=" }, "You must specify Client Name"),
            (new[] { "textBox_client_name=taken" }, "Client Name is already used"),
            (new[] { "textBox_srv_ip1=" }, "You must specify Primary Server IP / Name"),
            (new[] { "textBox_srv_ip1=vpn_1.example.org" }, "Invalid Primary Server IP / DNS Name"),
            (new[] { "textBox_port1=65536" }, "Invalid Primary Server Port Number"),
            (new[] { "textBox_mtu=99" }, "Invalid MTU"),
            (new[] { "textBox_cert=" }, "You must provide certificate bundle"),
            // alternate servers are checked only when enabled
            (new[] { "textBox_srv_ip2=bad!", "textBox_mtu=1501" }, "Invalid MTU"),
            (new[] { "checkBox_alt_server=True", "textBox_srv_ip2=bad!" }, "Invalid Alternate Server-1 IP / DNS Name"),
            (new[] { "checkBox_alt_server=True", "textBox_srv_ip3=vpn3.example.org", "textBox_port3=0" }, "Invalid Alternate Server-2 Port Number"),
        };
        foreach (var (fields, message) in cases) {
            Form3 f = set(open("Add New Client"), valid.Concat(fields).ToArray());
            save(f);
            Assert.Equal("ERROR: " + message, messages.Last());
            // Closed each time so the next case opens a new form with empty fields.
            f.Close();
        }
        // No failing case creates even the db folder.
        Assert.False(Directory.Exists(db));
    }

    [Fact]
    public void Key_press_filters_let_through_only_name_characters_and_digits()
    {
        form1.Show();
        Form3 f = open("Add New Client");
        // OnKeyPress is protected, so it is invoked by reflection to raise KeyPress as typing
        // would. Handled then shows whether the filter rejected the key.
        MethodInfo on_key_press = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
        Func<string, string, string> passed = (box, keys) => new string(keys.Where(k => {
            KeyPressEventArgs e = new KeyPressEventArgs(k);
            on_key_press.Invoke(control<TextBox>(f, box), new object[] { e });
            return !e.Handled;
        }).ToArray());
        // Names accept letters, digits, space, hyphen, underscore and backspace, while '!', '.',
        // '@' and '/' are dropped.
        Assert.Equal("aZ09 -_\b", passed("textBox_client_name", "aZ09 -_\b!.@/"));
        // Port boxes keep only digits and backspace.
        Assert.Equal("09\b", passed("textBox_port2", "09\ba-. "));
        // The MTU box uses the same digits-and-backspace filter.
        Assert.Equal("15\b", passed("textBox_mtu", "15\bx"));
    }
}

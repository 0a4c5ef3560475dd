/*
 * Builds the main window's menu from saved clients on disk. The load handler calls
 * create_top_menu_items, which scans the config folder under the user profile. Each subfolder
 * holding a config.stamp becomes a menu item with View, Modify and Delete entries, and each entry
 * opens a Form3 with its lowercase command, the client name and this form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace k7vpn2
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;

        public Form1()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip1.Name = "menuStrip1";
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Name = "Form1";
            this.Text = "SSL VPN Client";
            this.Load += new System.EventHandler(this.Form1_Load);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            create_top_menu_items();
        }

        public void create_top_menu_items()
        {
            // Clearing first lets a repeated call rebuild the menu instead of appending
            // duplicates.
            menuStrip1.Items.Clear();

            string udir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
            // Plain concatenation adds no separators, so app_dir must carry its own.
            DirectoryInfo config_root = new DirectoryInfo(udir + Form3.app_dir + @"config\");

            if(config_root.Exists) {
                foreach(DirectoryInfo dir in config_root.GetDirectories()) {
                    // Only folders under config are scanned, and a folder without the stamp is
                    // skipped.
                    if(!System.IO.File.Exists(Path.Combine(dir.FullName, "config.stamp"))) continue;

                    string name = dir.Name;
                    ToolStripMenuItem item = new ToolStripMenuItem(name);
                    foreach(string cmd in new string[] { "view", "modify", "delete" }) {
                        // The label capitalises the command, so "view" becomes "View". Each
                        // handler captures its own cmd and name from that iteration.
                        item.DropDownItems.Add(char.ToUpper(cmd[0]) + cmd.Substring(1), null, (s, e) => new Form3(cmd, name, this).Show());
                    }
                    menuStrip1.Items.Add(item);
                }
            }

            // Added after the scan, so Add New Client is always last, even when the config folder
            // is missing.
            menuStrip1.Items.Add("Add New Client", null, (s, e) => new Form3("add", "", this).Show());
        }
    }
}

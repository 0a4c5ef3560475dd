using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace k7vpn2
{
    public class Form3 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_mtu;
        private System.Windows.Forms.ComboBox comboBox_cipher;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_auth;
        private System.Windows.Forms.TextBox textBox_port3;
        private System.Windows.Forms.TextBox textBox_port2;
        private System.Windows.Forms.TextBox textBox_srv_ip3;
        private System.Windows.Forms.TextBox textBox_srv_ip2;
        private System.Windows.Forms.ComboBox comboBox_proto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox_alt_server;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_port1;
        private System.Windows.Forms.TextBox textBox_srv_ip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_client_name;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.TextBox textBox_cert;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox checkBox_tf_auth;
        private System.Windows.Forms.Label label14;

        private string ins_cmd = "unk";
        private string client_name = "";
        private string org_cert_zip = "";
        private Form1 form1 = null;

        private string config_root = @"C:\Users\jdoe\Desktop\sslvpn\config\";
        private string db_root     = @"C:\Users\jdoe\Desktop\sslvpn\db\";
        private string zip_exe     = @"c:\Program Files/K7SSLVPN/bin\unzip.exe";
        public const string app_dir = @"\K7SSLVPN\";

        public struct config_class
        {
            public string name;
            public string ip1;
            public string port1;
            public string alt_server;
            public string tf_auth;

            public string ip2;
            public string port2;

            public string ip3;
            public string port3;

            public string mtu;
            public string auth;
            public string proto;
            public string cipher;
            public string cert_zip;
        };

        public struct zip_info {
            public string cname;
            public string key;
            public string crt;
            public string ta;
            public string ca;
        };

        private System.ComponentModel.IContainer components = null;

        public Form3(string cmd,string client_name,Form1 form1)
        {
            InitializeComponent();

            textBox_client_name.Text = client_name;

            if(cmd == "add") {
                this.Text = "Add New Client";
            } else {
                this.Text = char.ToUpper(cmd[0]) + cmd.Substring(1) + " " + client_name;
            }

            this.form1 = form1;

            this.ins_cmd = cmd;
            this.client_name = client_name;
        }

        private zip_info read_zip_info(string info_file) {
            zip_info info;
            info.cname = "";
            info.key = "";
            info.crt = "";
            info.ta = "";
            info.ca = "";

            string[] lines = new string[0];

            try {
                lines = System.IO.File.ReadAllLines(info_file);
            } catch(Exception) {
                return info;
            }

            foreach(string line in lines) {
                string[] el = line.Split('=');
                if(el.Length != 2) continue;

                switch(el[0]) {
                case "cname": info.cname = el[1]; break;
                case "key":   info.key = el[1]; break;
                case "crt":   info.crt = el[1]; break;
                case "ta":    info.ta = el[1]; break;
                case "ca":    info.ca = el[1]; break;
                default: break;
                }
            }

            return info;
        }

        private string get_cipher_alg(string cipher) {
            switch(cipher) {
            case "3DES-192-CBC": return "DES-EDE3-CBC";
            case "BLOWFISH-128-CBC": return "BF-CBC";
            case "None": return "none";
            default: return cipher;
            }
        }

        private string get_auth_alg(string auth) {
            switch(auth) {
            case "None": return "none";
            case "SHA1": return "SHA1";
            case "SHA256": return "SHA256";
            case "SHA384": return "SHA384";
            case "SHA512": return "SHA512";
            default: return auth;
            }
        }


        private void write_ovpn_file(string ovpn_file,string cfg_path,config_class cfg,zip_info info) {
            StringBuilder sb = new StringBuilder();
            string proto_alg = (cfg.proto == "TCP") ? "tcp" : "udp";
            string cipher_alg = get_cipher_alg(cfg.cipher);
            string auth_alg = get_auth_alg(cfg.auth);

            sb.AppendLine("# Auto generated configuration. DO NOT EDIT.");
            sb.AppendLine("# " + DateTime.Now.ToString());
            sb.AppendLine("# cname = " + info.cname);
            sb.AppendLine("");
            sb.AppendLine("client");
            sb.AppendLine("");
            sb.AppendLine(";dev tap");
            sb.AppendLine("dev tun");
            sb.AppendLine(";dev-node MyTap");
            sb.AppendLine("tun-mtu " + cfg.mtu);
            sb.AppendLine("");
            sb.AppendLine("proto " + proto_alg);
            sb.AppendLine("");
            sb.AppendLine("remote " + cfg.ip1 + " " + cfg.port1);
            if(cfg.alt_server == "True") {
                if(cfg.ip2 != "" && cfg.port2 != "") {
                    sb.AppendLine("remote " + cfg.ip2 + " " + cfg.port2);
                }
                if(cfg.ip3 != "" && cfg.port3 != "") {
                    sb.AppendLine("remote " + cfg.ip3 + " " + cfg.port3);
                }
            }
            sb.AppendLine("remote-random");
            sb.AppendLine("");
            sb.AppendLine("resolv-retry infinite");
            sb.AppendLine("nobind");
            sb.AppendLine("persist-key");
            sb.AppendLine("persist-tun");
            sb.AppendLine("mute-replay-warnings");
            sb.AppendLine("");
            sb.AppendLine("ca " + Path.GetFileName(info.ca));
            sb.AppendLine("cert " + Path.GetFileName(info.crt));
            sb.AppendLine("key " + Path.GetFileName(info.key));
            sb.AppendLine("tls-auth " + Path.GetFileName(info.ta) + " 1");
            sb.AppendLine("");
            sb.AppendLine(";ns-cert-type server");
            sb.AppendLine("remote-cert-tls server");
            sb.AppendLine("");
            sb.AppendLine("cipher " + cipher_alg);
            sb.AppendLine("auth " + auth_alg);

            if(cfg.tf_auth == "True") {
                sb.AppendLine("");
                sb.AppendLine("# two-factor-auth");
                sb.AppendLine("auth-user-pass");
            }

            sb.AppendLine("");
            sb.AppendLine(";comp-lzo");
            sb.AppendLine("compress lzo");
            sb.AppendLine("");
            sb.AppendLine("verb 3");
            sb.AppendLine("status-version 2");

            sb.AppendLine("reneg-sec 7200");
            sb.AppendLine("mute 920");
            if(proto_alg == "udp") {
                sb.AppendLine("explicit-exit-notify 1");
            }
            sb.AppendLine("");
            sb.AppendLine("# Windows specifc");
            sb.AppendLine("ip-win32 dynamic");
            sb.AppendLine("route-delay 4");
            sb.AppendLine("#route-method adaptive");

            System.IO.File.WriteAllText(ovpn_file,sb.ToString());
        }

        private string write_vpn_config(string cfg_path, config_class cfg) 
        {
            string info_file = cfg_path + @"\info.cfg";

            if(org_cert_zip != cfg.cert_zip || !System.IO.File.Exists(info_file)) {
                if(System.IO.Directory.Exists(cfg_path)) {
                    try {
                        System.IO.Directory.Delete(cfg_path,true);
                    } catch {
                        MessageBox.Show("Unable to update directory");
                        return "fail";
                    }
                }

                Thread.Sleep(300);

                if(!System.IO.Directory.Exists(cfg_path)) {
                    System.IO.Directory.CreateDirectory(cfg_path);
                }

                if(!System.IO.Directory.Exists(cfg_path)) {
                    MessageBox.Show("ERROR: Unable to create cert directory");
                    return "fail";
                }

                if(System.IO.File.Exists(cfg.cert_zip)) {
                    string cmd = "-q -d \""+ cfg_path +"\" \"" + cfg.cert_zip + "\"";

                    MessageBox.Show("Extracting zip file");
                    Process proc = Process.Start(zip_exe,cmd);
                    if(proc != null) 
                        proc.WaitForExit();
                    Thread.Sleep(100);
                }
            }

            if(!System.IO.File.Exists(info_file)) {
                MessageBox.Show("ERROR: Unable to extract certificates");
                return "fail";
            } else {
                zip_info zinfo = read_zip_info(info_file);
                if(zinfo.ca == "" || zinfo.cname == "") {
                    MessageBox.Show("ERROR: Invalid certificate bundle");
                    return "fail";
                }

                string ovpn_file = cfg_path + @"\" + cfg.name + ".ovpn";

                if(System.IO.File.Exists(ovpn_file)) {
                    string ovpn_file_bak = ovpn_file + ".bak";

                    if(System.IO.File.Exists(ovpn_file_bak)) {
                        System.IO.File.Delete(ovpn_file_bak);
                    }
                    try {
                        System.IO.File.Move(ovpn_file,ovpn_file_bak);
                    } catch {}
                }

                write_ovpn_file(ovpn_file,cfg_path,cfg,zinfo);
            }
            return "ok";
        }

        private string validate_int_val(string v,int min,int max) {
            int val = 0;

            if(Int32.TryParse(v,out val)) {
                if(val >= min && val <= max) 
                    return "ok";
            }

            return "notok";
        }

        private string validate_ip_or_name(string v) 
        {
            Regex regex_val = new Regex(@"^[a-zA-Z\-\.0-9]+$");

            if(regex_val.IsMatch(v)) {
                return "ok";
            } else
                return "notok";
        }


        private string validate_form(config_class cfg) {
            if(cfg.name == "") {
                return "You must specify Client Name";
            }

            if(ins_cmd == "add") {
                string cfg_path = config_root + cfg.name;
                if(System.IO.Directory.Exists(cfg_path)) {
                    return "Client Name is already used";
                }
            }

            if(cfg.ip1 == "") {
                return "You must specify Primary Server IP / Name";
            }

            if(validate_ip_or_name(cfg.ip1) != "ok") {
                return "Invalid Primary Server IP / DNS Name";
            }

            if(validate_int_val(cfg.port1,1,65535) != "ok") {
                return "Invalid Primary Server Port Number";
            }

            if(cfg.alt_server == "True") {
                if(cfg.ip2 != "") {
                    if(validate_ip_or_name(cfg.ip2) != "ok") {
                        return "Invalid Alternate Server-1 IP / DNS Name";
                    }
                    if(validate_int_val(cfg.port2,1,65535) != "ok") {
                        return "Invalid Alternate Server-1 Port Number";
                    }
                }

                if(cfg.ip3 != "") {
                    if(validate_ip_or_name(cfg.ip3) != "ok") {
                        return "Invalid Alternate Server-2 IP / DNS Name";
                    }
                    if(validate_int_val(cfg.port3,1,65535) != "ok") {
                        return "Invalid Alternate Server-2 Port Number";
                    }
                }
            }

            if(validate_int_val(cfg.mtu,100,1500) != "ok") {
                return "Invalid MTU";
            }

            if(cfg.cert_zip == "") {
                return "You must provide certificate bundle";
            }

            return "ok";
        }

        private void save_form() {
            StringBuilder configBuilder = new StringBuilder();

            string client_name = textBox_client_name.Text;
            config_class cfg;
            cfg.name = client_name;
            cfg.ip1 = textBox_srv_ip1.Text;
            cfg.port1 = textBox_port1.Text;
            cfg.alt_server = (checkBox_alt_server.Checked) ? "True" : "False";
            cfg.tf_auth = (checkBox_tf_auth.Checked) ? "True" : "False";
            cfg.ip2 = textBox_srv_ip2.Text;
            cfg.port2 = textBox_port2.Text;
            cfg.ip3 = textBox_srv_ip3.Text;
            cfg.port3 = textBox_port3.Text;
            cfg.mtu = textBox_mtu.Text;
            cfg.auth = comboBox_auth.SelectedItem.ToString();
            cfg.proto = comboBox_proto.SelectedItem.ToString();
            cfg.cipher = comboBox_cipher.SelectedItem.ToString();
            cfg.cert_zip = textBox_cert.Text;

            string vf = validate_form(cfg);
            if(vf != "ok") {
                MessageBox.Show("ERROR: " + vf);
                return;
            }

            configBuilder.AppendLine("name=" + client_name);
            configBuilder.AppendLine("ip1=" + textBox_srv_ip1.Text);
            configBuilder.AppendLine("port1=" +  textBox_port1.Text);
            configBuilder.AppendLine("alt_server=" + checkBox_alt_server.Checked.ToString());
            configBuilder.AppendLine("tf_auth=" + checkBox_tf_auth.Checked.ToString());

            configBuilder.AppendLine("ip2=" + textBox_srv_ip2.Text);
            configBuilder.AppendLine("port2=" + textBox_port2.Text);

            configBuilder.AppendLine("ip3=" + textBox_srv_ip3.Text);
            configBuilder.AppendLine("port3=" + textBox_port3.Text);

            configBuilder.AppendLine("mtu=" + textBox_mtu.Text);
            configBuilder.AppendLine("auth=" + comboBox_auth.SelectedItem?.ToString());
            configBuilder.AppendLine("proto=" + comboBox_proto.SelectedItem?.ToString());
            configBuilder.AppendLine("cipher=" + comboBox_cipher.SelectedItem?.ToString());
            configBuilder.AppendLine("cert_zip=" + textBox_cert.Text);

            string db_dir = db_root + client_name;
            string cfg_path = config_root + client_name;

            if(!System.IO.Directory.Exists(db_dir)) {
                System.IO.Directory.CreateDirectory(db_dir);
            }

            string file_name = db_dir + @"\config.txt";
            System.IO.File.WriteAllText(file_name, configBuilder.ToString());

            if(cfg.cert_zip != "") {
                try {
                    System.IO.File.Copy(cfg.cert_zip,db_dir + @"\cert.zip",true);
                } catch(Exception) {
                }
            }

            if(!System.IO.Directory.Exists(cfg_path)) {
                System.IO.Directory.CreateDirectory(cfg_path);
            }

            string ret = write_vpn_config(cfg_path,cfg);

            string file_stamp = cfg_path + @"\config.stamp";

            try {
                System.IO.File.WriteAllText(file_stamp, "ok");
            } catch {
                MessageBox.Show("Unable to create config");
                ret = "fail";
            }

            Close();

            form1.create_top_menu_items();

            if(ret == "ok") {
                MessageBox.Show("Successfully saved configuration");
            }
        }

        private void delete_client() {
            if(client_name == "") {
                MessageBox.Show("ERROR:Name is empty");
                return;
            }

            string db_dir = db_root + client_name;
            string cfg_path = config_root + client_name;

            string db_file = db_dir + @"\config.txt";
            string cfg_stamp = cfg_path + @"\config.stamp";

            if(!System.IO.File.Exists(db_file)) {
                MessageBox.Show("ERROR: Unable to locate dbfile");
                return;
            }
            if(!System.IO.File.Exists(cfg_stamp)) {
                MessageBox.Show("ERROR: Unable to locate cfgstamp");
                return;
            }

            if(System.IO.Directory.Exists(cfg_path)) {
                try {
                    System.IO.Directory.Delete(cfg_path,true);
                } catch {}
            }

            if(System.IO.Directory.Exists(cfg_path)) {
                if(!System.IO.File.Exists(cfg_stamp)) {
                    try {
                        System.IO.File.WriteAllText(cfg_stamp, "ok");
                    } catch {}
                }

                Close();
                form1.create_top_menu_items();
                MessageBox.Show("Unable to delete client" + client_name);
            } else {
                if(System.IO.Directory.Exists(db_dir)) {
                    System.IO.Directory.Delete(db_dir,true);
                }
                Close();
                form1.create_top_menu_items();
                MessageBox.Show("Successfully deleted client " + client_name);
            }
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            if(ins_cmd == "delete") {
                DialogResult dialogResult = MessageBox.Show("Deleting " + this.client_name + ". Are you sure ?", "Delete", MessageBoxButtons.YesNo);
                if(dialogResult == DialogResult.Yes) {
                    delete_client();
                }
            } else if(ins_cmd == "view") {
                MessageBox.Show("View Only " + this.client_name);
            }  else if(ins_cmd == "modify") {
                MessageBox.Show("Saving Configuration. Client Name: " + this.client_name);
                save_form();
            }  else if(ins_cmd == "add") {
                MessageBox.Show("Creating New Connection. Client Name: " + this.textBox_client_name.Text);
                save_form();
            } else 
                MessageBox.Show("Unknown Command " + ins_cmd);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Zip Files|*.zip";
            openFileDialog.Title = "Select a Zip File Bundle";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBox_cert.Text = openFileDialog.FileName;
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void read_client_config(string name) {
            string db_dir = db_root + name;
            string file_name = db_dir + @"\config.txt";

            string[] lines = new string[0];

            try {
                lines = System.IO.File.ReadAllLines(file_name);
            } catch(Exception) {
            }

            foreach(string line in lines) {
                string[] el = line.Split('=');
                if(el.Length != 2) continue;

                switch(el[0]) {
                    case "name": {
                        textBox_client_name.Text = el[1];
                        break;
                    }
                    case "ip1": {
                        textBox_srv_ip1.Text = el[1];
                        break;
                    }
                    case "port1": {
                        textBox_port1.Text = el[1];
                        break;
                    }
                    case "ip2": {
                        textBox_srv_ip2.Text = el[1];
                        break;
                    }
                    case "port2": {
                        textBox_port2.Text = el[1];
                        break;
                    }
                    case "ip3": {
                        textBox_srv_ip3.Text = el[1];
                        break;
                     }
                    case "port3": {
                        textBox_port3.Text = el[1];
                        break;
                    }
                    case "alt_server": {
                        checkBox_alt_server.Checked = el[1] == "True";
                        break;
                    }
                    case "tf_auth": {
                        checkBox_tf_auth.Checked = el[1] == "True";
                        break;
                    }
                    case "mtu": {
                        textBox_mtu.Text = el[1];
                        break;
                    }
                    case "proto": {
                        comboBox_proto.SelectedItem = el[1];
                        break;
                    }
                    case "cipher": {
                        comboBox_cipher.SelectedItem = el[1];
                        break;
                    }
                    case "auth": {
                        comboBox_auth.SelectedItem = el[1];
                        break;
                    }
                    case "cert_zip": {
                        textBox_cert.Text = el[1];
                        org_cert_zip = el[1];
                        break;
                    }
                    default: {
                        break;
                    }
                }
            }
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            this.comboBox_proto.Items.Add("UDP");
            this.comboBox_proto.Items.Add("TCP");
            this.comboBox_proto.SelectedItem = "UDP";
            this.comboBox_auth.Items.Add("SHA256");
            this.comboBox_auth.Items.Add("SHA384");
            this.comboBox_auth.Items.Add("SHA512");
            this.comboBox_auth.Items.Add("SHA1");
            this.comboBox_auth.Items.Add("None");
            this.comboBox_auth.SelectedItem = "SHA256";
            this.comboBox_cipher.Items.Add("AES-128-CBC");
            this.comboBox_cipher.Items.Add("AES-192-CBC");
            this.comboBox_cipher.Items.Add("AES-256-CBC");
            this.comboBox_cipher.Items.Add("AES-128-GCM");
            this.comboBox_cipher.Items.Add("AES-256-GCM");
            this.comboBox_cipher.Items.Add("CAMELLIA-128-CBC");
            this.comboBox_cipher.Items.Add("CAMELLIA-256-CBC");
            this.comboBox_cipher.Items.Add("3DES-192-CBC");
            this.comboBox_cipher.Items.Add("BLOWFISH-128-CBC");
            this.comboBox_cipher.Items.Add("None");
            this.comboBox_cipher.SelectedItem = "AES-128-CBC";

            string udir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);

            db_root = udir + app_dir + @"db\";
            config_root = udir + app_dir + @"config\";

            zip_exe     = @"c:\Program Files/K7SSLVPN/bin\unzip.exe"; 

            string zip_file = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\K7SSLVPN", "zip_file", null);
            if(zip_file == null) {
                zip_file = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\K7SSLVPN", "zip_file", null);
            }
            if(zip_file != null) {
                zip_exe = zip_file;
            }

            if(ins_cmd == "add") {
                button_save.Text = "Create";
            } else {
                read_client_config(this.client_name);
                textBox_client_name.Text = this.client_name;
                if(ins_cmd == "delete") {
                    button_save.Text = "Delete";
                } else if(ins_cmd == "view") {
                    button_save.Enabled = false;
                }
                textBox_client_name.ReadOnly = true;
            }

            textBox_cert.ReadOnly = true;
        }

        private void textBox_client_name_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_client_name_KeyPress(object sender, KeyPressEventArgs e)
        {
            Regex rgx = new Regex(@"[^a-zA-Z0-9\s\-_]");

            if (rgx.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }

            if (char.IsControl(e.KeyChar))  //Allow key press for Delete and Backspace keys
            {
                e.Handled = !char.IsControl(e.KeyChar);
            }
        }

        private void port_key_press_event(object sender, KeyPressEventArgs e)
        {
            Regex rgx = new Regex(@"[^0-9]");

            if (rgx.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }

            if (char.IsControl(e.KeyChar))  //Allow key press for Delete and Backspace keys
            {
                e.Handled = !char.IsControl(e.KeyChar);
            }
        }

        private void textBox_port1_KeyPress(object sender, KeyPressEventArgs e)
        {
            port_key_press_event(sender,e);
        }

        private void textBox_port2_KeyPress(object sender, KeyPressEventArgs e)
        {
            port_key_press_event(sender, e);
        }

        private void textBox_port3_KeyPress(object sender, KeyPressEventArgs e)
        {
            port_key_press_event(sender, e);
        }

        private void textBox_mtu_KeyPress(object sender, KeyPressEventArgs e)
        {
            port_key_press_event(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_tf_auth = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_save = new System.Windows.Forms.Button();
            this.button_browse = new System.Windows.Forms.Button();
            this.textBox_cert = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_mtu = new System.Windows.Forms.TextBox();
            this.comboBox_cipher = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_auth = new System.Windows.Forms.ComboBox();
            this.textBox_port3 = new System.Windows.Forms.TextBox();
            this.textBox_port2 = new System.Windows.Forms.TextBox();
            this.textBox_srv_ip3 = new System.Windows.Forms.TextBox();
            this.textBox_srv_ip2 = new System.Windows.Forms.TextBox();
            this.comboBox_proto = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_alt_server = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_port1 = new System.Windows.Forms.TextBox();
            this.textBox_srv_ip1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_client_name = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.checkBox_tf_auth);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.button_cancel);
            this.groupBox1.Controls.Add(this.button_save);
            this.groupBox1.Controls.Add(this.button_browse);
            this.groupBox1.Controls.Add(this.textBox_cert);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.textBox_mtu);
            this.groupBox1.Controls.Add(this.comboBox_cipher);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBox_auth);
            this.groupBox1.Controls.Add(this.textBox_port3);
            this.groupBox1.Controls.Add(this.textBox_port2);
            this.groupBox1.Controls.Add(this.textBox_srv_ip3);
            this.groupBox1.Controls.Add(this.textBox_srv_ip2);
            this.groupBox1.Controls.Add(this.comboBox_proto);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkBox_alt_server);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_port1);
            this.groupBox1.Controls.Add(this.textBox_srv_ip1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox_client_name);
            this.groupBox1.Location = new System.Drawing.Point(63, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(610, 356);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuration";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // checkBox_tf_auth
            // 
            this.checkBox_tf_auth.AutoSize = true;
            this.checkBox_tf_auth.Location = new System.Drawing.Point(475, 108);
            this.checkBox_tf_auth.Name = "checkBox_tf_auth";
            this.checkBox_tf_auth.Size = new System.Drawing.Size(15, 14);
            this.checkBox_tf_auth.TabIndex = 30;
            this.checkBox_tf_auth.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(337, 108);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(132, 13);
            this.label14.TabIndex = 29;
            this.label14.Text = "Two Factor Authentication";
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(350, 290);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 28;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(241, 290);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(75, 23);
            this.button_save.TabIndex = 27;
            this.button_save.Text = "Save";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(299, 231);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(75, 23);
            this.button_browse.TabIndex = 26;
            this.button_browse.Text = "Browse";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // textBox_cert
            // 
            this.textBox_cert.Location = new System.Drawing.Point(137, 234);
            this.textBox_cert.Name = "textBox_cert";
            this.textBox_cert.Size = new System.Drawing.Size(150, 20);
            this.textBox_cert.TabIndex = 25;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(35, 237);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Certificate Bundle";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(337, 209);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "MTU";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(337, 183);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Cipher";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(337, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Port";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(337, 134);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Port";
            // 
            // textBox_mtu
            // 
            this.textBox_mtu.Location = new System.Drawing.Point(392, 206);
            this.textBox_mtu.MaxLength = 4;
            this.textBox_mtu.Name = "textBox_mtu";
            this.textBox_mtu.Size = new System.Drawing.Size(120, 20);
            this.textBox_mtu.TabIndex = 19;
            this.textBox_mtu.Text = "1500";
            this.textBox_mtu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_mtu_KeyPress);
            // 
            // comboBox_cipher
            // 
            this.comboBox_cipher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_cipher.FormattingEnabled = true;
            this.comboBox_cipher.Location = new System.Drawing.Point(392, 180);
            this.comboBox_cipher.Name = "comboBox_cipher";
            this.comboBox_cipher.Size = new System.Drawing.Size(121, 21);
            this.comboBox_cipher.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(35, 210);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Auth Algorithm";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(36, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Protocol";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Alternate Server 2";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Alternate Server 1";
            // 
            // comboBox_auth
            // 
            this.comboBox_auth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_auth.FormattingEnabled = true;
            this.comboBox_auth.Location = new System.Drawing.Point(137, 207);
            this.comboBox_auth.Name = "comboBox_auth";
            this.comboBox_auth.Size = new System.Drawing.Size(150, 21);
            this.comboBox_auth.TabIndex = 13;
            // 
            // textBox_port3
            // 
            this.textBox_port3.Location = new System.Drawing.Point(392, 157);
            this.textBox_port3.MaxLength = 5;
            this.textBox_port3.Name = "textBox_port3";
            this.textBox_port3.Size = new System.Drawing.Size(120, 20);
            this.textBox_port3.TabIndex = 12;
            this.textBox_port3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_port3_KeyPress);
            // 
            // textBox_port2
            // 
            this.textBox_port2.Location = new System.Drawing.Point(392, 131);
            this.textBox_port2.MaxLength = 5;
            this.textBox_port2.Name = "textBox_port2";
            this.textBox_port2.Size = new System.Drawing.Size(120, 20);
            this.textBox_port2.TabIndex = 11;
            this.textBox_port2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_port2_KeyPress);
            // 
            // textBox_srv_ip3
            // 
            this.textBox_srv_ip3.Location = new System.Drawing.Point(137, 154);
            this.textBox_srv_ip3.Name = "textBox_srv_ip3";
            this.textBox_srv_ip3.Size = new System.Drawing.Size(150, 20);
            this.textBox_srv_ip3.TabIndex = 10;
            // 
            // textBox_srv_ip2
            // 
            this.textBox_srv_ip2.Location = new System.Drawing.Point(137, 128);
            this.textBox_srv_ip2.Name = "textBox_srv_ip2";
            this.textBox_srv_ip2.Size = new System.Drawing.Size(150, 20);
            this.textBox_srv_ip2.TabIndex = 9;
            // 
            // comboBox_proto
            // 
            this.comboBox_proto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_proto.FormattingEnabled = true;
            this.comboBox_proto.Location = new System.Drawing.Point(137, 180);
            this.comboBox_proto.Name = "comboBox_proto";
            this.comboBox_proto.Size = new System.Drawing.Size(150, 21);
            this.comboBox_proto.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Enable Alternate Servers";
            // 
            // checkBox_alt_server
            // 
            this.checkBox_alt_server.AutoSize = true;
            this.checkBox_alt_server.Location = new System.Drawing.Point(174, 107);
            this.checkBox_alt_server.Name = "checkBox_alt_server";
            this.checkBox_alt_server.Size = new System.Drawing.Size(15, 14);
            this.checkBox_alt_server.TabIndex = 6;
            this.checkBox_alt_server.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(337, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Port";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Primary Server";
            // 
            // textBox_port1
            // 
            this.textBox_port1.Location = new System.Drawing.Point(392, 77);
            this.textBox_port1.MaxLength = 5;
            this.textBox_port1.Name = "textBox_port1";
            this.textBox_port1.Size = new System.Drawing.Size(120, 20);
            this.textBox_port1.TabIndex = 3;
            this.textBox_port1.Text = "1194";
            this.textBox_port1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_port1_KeyPress);
            // 
            // textBox_srv_ip1
            // 
            this.textBox_srv_ip1.Location = new System.Drawing.Point(137, 77);
            this.textBox_srv_ip1.Name = "textBox_srv_ip1";
            this.textBox_srv_ip1.Size = new System.Drawing.Size(150, 20);
            this.textBox_srv_ip1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Client Name";
            // 
            // textBox_client_name
            // 
            this.textBox_client_name.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_client_name.Location = new System.Drawing.Point(137, 51);
            this.textBox_client_name.Name = "textBox_client_name";
            this.textBox_client_name.Size = new System.Drawing.Size(150, 20);
            this.textBox_client_name.TabIndex = 0;
            this.textBox_client_name.TextChanged += new System.EventHandler(this.textBox_client_name_TextChanged);
            this.textBox_client_name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_client_name_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(737, 419);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form3";
            this.Text = "SSL VPN Client";
            this.Load += new System.EventHandler(this.Form3_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Dialog for creating or editing one ConfigKeyValue. Either setModifyEdit or setNewEdit must run
 * before saveEdit, because they set localConfig and currentEditConfigKeyValue, which saveEdit
 * dereferences, and set NewOrModify, which picks between adding and changing. saveEdit reads the
 * form, validates it, parses the value text through ConfigKeyValue.ChangeStringToValue, copies
 * everything onto the entry and hands it to localConfig; any exception becomes a message box and a
 * false return.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    internal class ConfigKeyValueEdit : Form_Edit
    {
        internal ConfigKeyValue currentEditConfigKeyValue = null;
        internal LocalConfig localConfig = null;
        /// <summary>
        /// Either "new" or "edit"; saveEdit tests only for "new", so every other value takes the
        /// change path.
        /// </summary>
        private string NewOrModify = "";
        private IContainer components = null;
        private TabControl tc_Main;
        private TabPage tabPage1;
        private Label label1;
        private TextBox txb_Description;
        private TextBox txb_ParentKeyName;
        private TextBox txb_KeyName;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TextBox txb_Value;
        private Label label4;
        private Label label3;
        private Label label2;
        private CheckBox ckb_IsEncript;
        private Label label5;
        private TextBox txb_Remark;
        private ComboBox cmb_ValueType;
        private Label label6;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label8;
        private Label label7;
        private Label label9;
        private Label label10;

        internal ConfigKeyValueEdit()
        {
            this.InitializeComponent();
            // The combo lists the enum names so that Enum.Parse in saveEdit can turn the selected
            // text back into a ConfigKeyValueType; index 0 preselects the first name for new
            // entries.
            this.cmb_ValueType.Items.AddRange(Enum.GetNames(typeof(ConfigKeyValueType)));
            this.cmb_ValueType.SelectedIndex = 0;
        }

        internal void setModifyEdit(ConfigKeyValue ckv, LocalConfig _localConfig)
        {
            this.NewOrModify = "edit";
            this.txb_KeyName.ReadOnly = true;
            base.Text = "配置项 编辑";
            this.localConfig = _localConfig;
            this.currentEditConfigKeyValue = ckv;
            this.txb_KeyName.Text = ckv.KeyName;
            this.txb_Description.Text = ckv.Description;
            this.txb_ParentKeyName.Text = ckv.ParentKeyName;
            this.txb_Remark.Text = ckv.Remark;
            // Plain ToString gives the same text for the supported types as ChangeValueToString
            // would.
            this.txb_Value.Text = ckv.Value.ToString();
            // With the DropDownList style, setting Text selects the item whose name matches the
            // stored type.
            this.cmb_ValueType.Text = ckv.ValueType.ToString();
            this.ckb_IsEncript.Checked = ckv.IsEncript;
        }

        internal void setNewEdit(ConfigSection parentSection, LocalConfig _localConfig)
        {
            this.NewOrModify = "new";
            // The key name is editable only when adding; the parent box stays read-only from the
            // designer, so a new entry always belongs to parentSection.
            this.txb_KeyName.ReadOnly = false;
            base.Text = "配置项 新增";
            this.currentEditConfigKeyValue = new ConfigKeyValue();
            this.currentEditConfigKeyValue.ParentKeyName = parentSection.KeyName;
            this.txb_ParentKeyName.Text = parentSection.KeyName;
            this.localConfig = _localConfig;
        }

        internal override bool saveEdit()
        {
            base.saveEdit();
            try
            {
                bool isEncript = this.ckb_IsEncript.Checked;
                string description = this.txb_Description.Text;
                string keyName = this.txb_KeyName.Text.Trim();
                string remark = this.txb_Remark.Text;
                string parentKeyName = this.txb_ParentKeyName.Text;
                ConfigKeyValueType valueType = (ConfigKeyValueType) Enum.Parse(typeof(ConfigKeyValueType), this.cmb_ValueType.Text);
                // keyName was already trimmed, so whitespace-only names are rejected;
                // parentKeyName is trimmed only for this test.
                if (keyName.Trim() == "")
                {
                    throw new Exception("配置项名称不能为空！");
                }
                if (parentKeyName.Trim() == "")
                {
                    throw new Exception("配置项父节点不能为空！");
                }
                // The duplicate check runs only for new entries. When editing, the key name is
                // read-only, so the change call looks the entry up under its existing name.
                if ((this.NewOrModify == "new") && this.localConfig.rootSection.CheckExistConfigKeyValue(keyName))
                {
                    throw new Exception("该名称配置项 已存在");
                }
                // Parsing and every check happen before any field is assigned, so a failure leaves
                // currentEditConfigKeyValue untouched; for example "3.5" under MyInt throws here
                // and the form reports it and returns false.
                object value = ConfigKeyValue.ChangeStringToValue(this.txb_Value.Text, valueType);
                this.currentEditConfigKeyValue.ParentKeyName = parentKeyName;
                this.currentEditConfigKeyValue.IsEncript = isEncript;
                this.currentEditConfigKeyValue.Description = description;
                this.currentEditConfigKeyValue.KeyName = keyName;
                this.currentEditConfigKeyValue.Remark = remark;
                this.currentEditConfigKeyValue.Value = value;
                this.currentEditConfigKeyValue.ValueType = valueType;
                if (this.NewOrModify == "new")
                {
                    this.localConfig.AddNewConfigKeyValueWithSaveFile(this.currentEditConfigKeyValue);
                }
                else
                {
                    this.localConfig.ChangeConfigKeyValuetSaveFile(this.currentEditConfigKeyValue);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误！", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with three tabs for the general fields, the IsEncript flag and the
        /// remark; both name boxes start read-only and cmb_ValueType accepts only its listed items.
        /// </summary>
        private void InitializeComponent()
        {
            this.tc_Main = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox2 = new GroupBox();
            this.label9 = new Label();
            this.cmb_ValueType = new ComboBox();
            this.label6 = new Label();
            this.txb_Value = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.txb_Description = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.txb_ParentKeyName = new TextBox();
            this.txb_KeyName = new TextBox();
            this.tabPage3 = new TabPage();
            this.label10 = new Label();
            this.ckb_IsEncript = new CheckBox();
            this.tabPage4 = new TabPage();
            this.label5 = new Label();
            this.txb_Remark = new TextBox();
            this.tc_Main.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            base.SuspendLayout();
            this.tc_Main.Controls.Add(this.tabPage1);
            this.tc_Main.Controls.Add(this.tabPage3);
            this.tc_Main.Controls.Add(this.tabPage4);
            this.tc_Main.Dock = DockStyle.Fill;
            this.tc_Main.Location = new System.Drawing.Point(0, 0);
            this.tc_Main.Name = "tc_Main";
            this.tc_Main.SelectedIndex = 0;
            this.tc_Main.Size = new System.Drawing.Size(0x26b, 0x141);
            this.tc_Main.TabIndex = 3;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0x263, 0x127);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cmb_ValueType);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txb_Value);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txb_Description);
            this.groupBox2.Location = new System.Drawing.Point(15, 0x5f);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(0x239, 0xc2);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0x6d, 0x29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0xd7, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "注意:(项值的类型必须跟值类型相对应)";
            this.cmb_ValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_ValueType.FormattingEnabled = true;
            this.cmb_ValueType.Location = new System.Drawing.Point(0x1bc, 0x13);
            this.cmb_ValueType.Name = "cmb_ValueType";
            this.cmb_ValueType.Size = new System.Drawing.Size(0x6f, 20);
            this.cmb_ValueType.TabIndex = 9;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0x175, 0x16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x35, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "值类型：";
            this.txb_Value.Location = new System.Drawing.Point(0x6f, 0x11);
            this.txb_Value.Name = "txb_Value";
            this.txb_Value.Size = new System.Drawing.Size(0x100, 0x15);
            this.txb_Value.TabIndex = 7;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 0x40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x29, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "描述：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 0x15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "项值：";
            this.txb_Description.Location = new System.Drawing.Point(0x6f, 0x43);
            this.txb_Description.Multiline = true;
            this.txb_Description.Name = "txb_Description";
            this.txb_Description.Size = new System.Drawing.Size(0x1bd, 0x76);
            this.txb_Description.TabIndex = 2;
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txb_ParentKeyName);
            this.groupBox1.Controls.Add(this.txb_KeyName);
            this.groupBox1.Location = new System.Drawing.Point(15, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x239, 0x53);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0x137, 0x39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0xa7, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "说明:(为配置项父节点的名称)";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0x137, 0x12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0xbf, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "说明:(配置项名称必须为全局唯一)";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 0x39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "父节点：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x4d, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "配置项名称：";
            this.txb_ParentKeyName.Location = new System.Drawing.Point(0x70, 0x36);
            this.txb_ParentKeyName.Name = "txb_ParentKeyName";
            this.txb_ParentKeyName.ReadOnly = true;
            this.txb_ParentKeyName.Size = new System.Drawing.Size(0xc0, 0x15);
            this.txb_ParentKeyName.TabIndex = 1;
            this.txb_KeyName.Location = new System.Drawing.Point(0x70, 0x10);
            this.txb_KeyName.Name = "txb_KeyName";
            this.txb_KeyName.ReadOnly = true;
            this.txb_KeyName.Size = new System.Drawing.Size(0xc0, 0x15);
            this.txb_KeyName.TabIndex = 0;
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.ckb_IsEncript);
            this.tabPage3.Location = new System.Drawing.Point(4, 0x16);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(0x263, 0x127);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "安全";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0x15, 0x35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(0x1cd, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "说明:(此项表明该配置项的值是否加密,如配置为加密则，配置文件中保存加密后的值)";
            this.ckb_IsEncript.AutoSize = true;
            this.ckb_IsEncript.Location = new System.Drawing.Point(0x17, 0x12);
            this.ckb_IsEncript.Name = "ckb_IsEncript";
            this.ckb_IsEncript.Size = new System.Drawing.Size(0x54, 0x10);
            this.ckb_IsEncript.TabIndex = 0;
            this.ckb_IsEncript.Text = "是否值加密";
            this.ckb_IsEncript.UseVisualStyleBackColor = true;
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.txb_Remark);
            this.tabPage4.Location = new System.Drawing.Point(4, 0x16);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(0x263, 0x127);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "备注";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x13, 0x12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "备注描述：";
            this.txb_Remark.Location = new System.Drawing.Point(0x13, 0x27);
            this.txb_Remark.Multiline = true;
            this.txb_Remark.Name = "txb_Remark";
            this.txb_Remark.Size = new System.Drawing.Size(0x23e, 0xf4);
            this.txb_Remark.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x26b, 0x167);
            base.Controls.Add(this.tc_Main);
            base.Name = "ConfigKeyValueEdit";
            this.Text = "配置项 编辑";
            base.Controls.SetChildIndex(this.tc_Main, 0);
            this.tc_Main.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}

/*
 * Shows an about dialog whose text template, when it contains {0}, receives the entry assembly's
 * file version at load. The link label opens its own text through the shell. ShowAsSplash removes
 * the border and crops the client area to the region above the close button before showing the
 * form. The controls are protected so derived forms can change the image, text and link.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;

namespace SYVANEX.WinForms {
    /// <summary>
    /// Базовый класс для AboutBox с поддержкой splash-заставки.
    /// </summary>
    public class AboutBoxBase : Form {
        public AboutBoxBase() {
            InitializeComponent();
        }

        private void AboutBoxBase_Load(object? sender, EventArgs e) {
            // Подставляем версию в текст на основе форматной строки.
            // Если в формат-строке есть {0} — подставляем FileVersion.
            string text = textBox.Text;
            // Text without {0} stays exactly as designed; with no entry assembly the placeholder
            // is left unreplaced.
            if (text.Contains("{0}")) {
                string? exePath = Assembly.GetEntryAssembly()?.Location;
                if (exePath != null) {
                    // A file without a version resource gives a null FileVersion, shown as
                    // "unknown".
                    string version = FileVersionInfo.GetVersionInfo(exePath).FileVersion ?? "unknown";
                    textBox.Text = string.Format(text, version);
                }
            }
        }

        private void LinkLabel_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e) {
            linkLabel.LinkVisited = true;
            // UseShellExecute lets the link text open in its default handler instead of being
            // started as an executable.
            Process.Start(new ProcessStartInfo(linkLabel.Text) { UseShellExecute = true });
        }

        /// <summary>
        /// Показать форму как splash: без рамки, высота уменьшена до области над кнопкой.
        /// </summary>
        public void ShowAsSplash() {
            FormBorderStyle = FormBorderStyle.None;

            // Обрезаем высоту ClientSize ДО того, как форма видна.
            Size clientSize = ClientSize;
            // At design size the button's Top is 202, so the client height becomes 201 and the
            // button row is hidden.
            clientSize.Height = closeButton.Top - 1;
            ClientSize = clientSize;

            // Show is modeless, so this call returns at once.
            Show();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer? components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            closeButton = new Button();
            linkLabel = new LinkLabel();
            textBox = new TextBox();
            pictureBox = new PictureBox();
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            // 
            // closeButton
            // 
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(225, 202);
            closeButton.Margin = new Padding(4, 3, 4, 3);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(88, 27);
            closeButton.TabIndex = 4;
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // linkLabel
            // 
            linkLabel.AutoSize = true;
            linkLabel.Location = new Point(314, 151);
            linkLabel.Margin = new Padding(4, 0, 4, 0);
            linkLabel.Name = "linkLabel";
            linkLabel.Size = new Size(112, 15);
            linkLabel.TabIndex = 5;
            linkLabel.TabStop = true;
            linkLabel.Text = "https://vendor.example";
            linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);
            // 
            // textBox
            // 
            textBox.Location = new Point(231, 16);
            textBox.Margin = new Padding(4, 3, 4, 3);
            textBox.Multiline = true;
            textBox.Name = "textBox";
            textBox.ReadOnly = true;
            textBox.Size = new Size(289, 117);
            textBox.TabIndex = 6;
            textBox.Text = "Program name\r\n\r\n(С) Program Author 2026\r\n\r\nVersion {0}";
            textBox.TextAlign = HorizontalAlignment.Center;
            // 
            // pictureBox
            // 
            pictureBox.Location = new Point(18, 16);
            pictureBox.Margin = new Padding(4, 3, 4, 3);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(164, 150);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.TabIndex = 3;
            pictureBox.TabStop = false;
            // 
            // AboutBoxBase
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(538, 237);
            Controls.Add(closeButton);
            Controls.Add(linkLabel);
            Controls.Add(textBox);
            Controls.Add(pictureBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBoxBase";
            ShowInTaskbar = false;
            Text = "About";
            Load += AboutBoxBase_Load;
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        protected Button closeButton;
        protected LinkLabel linkLabel;
        protected TextBox textBox;
        protected PictureBox pictureBox;
    }
}

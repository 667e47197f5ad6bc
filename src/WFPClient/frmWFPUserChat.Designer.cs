using System;
namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmWFPUserChat
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWFPUserChat));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rtbChatHistoryInfo = new System.Windows.Forms.RichTextBox();
            this.spcBottom = new System.Windows.Forms.SplitContainer();
            this.txtCurrentChat = new System.Windows.Forms.TextBox();
            this.chkOpenFormOnReceiveMsg = new System.Windows.Forms.CheckBox();
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSendMessage = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.spcBottom.Panel1.SuspendLayout();
            this.spcBottom.Panel2.SuspendLayout();
            this.spcBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rtbChatHistoryInfo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.spcBottom);
            this.splitContainer1.Size = new System.Drawing.Size(586, 322);
            this.splitContainer1.SplitterDistance = 192;
            this.splitContainer1.TabIndex = 0;
            // 
            // rtbChatHistoryInfo
            // 
            this.rtbChatHistoryInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbChatHistoryInfo.Location = new System.Drawing.Point(0, 0);
            this.rtbChatHistoryInfo.Name = "rtbChatHistoryInfo";
            this.rtbChatHistoryInfo.ReadOnly = true;
            this.rtbChatHistoryInfo.Size = new System.Drawing.Size(586, 192);
            this.rtbChatHistoryInfo.TabIndex = 1;
            this.rtbChatHistoryInfo.Text = "";
            // 
            // spcBottom
            // 
            this.spcBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcBottom.Location = new System.Drawing.Point(0, 0);
            this.spcBottom.Name = "spcBottom";
            this.spcBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcBottom.Panel1
            // 
            this.spcBottom.Panel1.Controls.Add(this.txtCurrentChat);
            // 
            // spcBottom.Panel2
            // 
            this.spcBottom.Panel2.Controls.Add(this.chkOpenFormOnReceiveMsg);
            this.spcBottom.Panel2.Controls.Add(this.btnClearHistory);
            this.spcBottom.Panel2.Controls.Add(this.btnExit);
            this.spcBottom.Panel2.Controls.Add(this.btnSendMessage);
            this.spcBottom.Size = new System.Drawing.Size(586, 126);
            this.spcBottom.SplitterDistance = 75;
            this.spcBottom.TabIndex = 0;
            // 
            // txtCurrentChat
            // 
            this.txtCurrentChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCurrentChat.Location = new System.Drawing.Point(0, 0);
            this.txtCurrentChat.Multiline = true;
            this.txtCurrentChat.Name = "txtCurrentChat";
            this.txtCurrentChat.Size = new System.Drawing.Size(586, 75);
            this.txtCurrentChat.TabIndex = 0;
            this.txtCurrentChat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCurrentChat_KeyUp);
            // 
            // chkOpenFormOnReceiveMsg
            // 
            this.chkOpenFormOnReceiveMsg.AutoSize = true;
            this.chkOpenFormOnReceiveMsg.Location = new System.Drawing.Point(12, 15);
            this.chkOpenFormOnReceiveMsg.Name = "chkOpenFormOnReceiveMsg";
            this.chkOpenFormOnReceiveMsg.Size = new System.Drawing.Size(180, 16);
            this.chkOpenFormOnReceiveMsg.TabIndex = 3;
            this.chkOpenFormOnReceiveMsg.Text = "收到此用户的消息就开始聊天";
            this.chkOpenFormOnReceiveMsg.UseVisualStyleBackColor = true;
            this.chkOpenFormOnReceiveMsg.CheckedChanged += new System.EventHandler(this.chkOpenFormOnReceiveMsg_CheckedChanged);
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnClearHistory.Location = new System.Drawing.Point(196, 12);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(89, 23);
            this.btnClearHistory.TabIndex = 0;
            this.btnClearHistory.Text = "清除历史记录";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new System.EventHandler(this.btnClearHistory_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnExit.Location = new System.Drawing.Point(443, 12);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "关闭";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSendMessage
            // 
            this.btnSendMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSendMessage.Location = new System.Drawing.Point(308, 11);
            this.btnSendMessage.Name = "btnSendMessage";
            this.btnSendMessage.Size = new System.Drawing.Size(129, 23);
            this.btnSendMessage.TabIndex = 1;
            this.btnSendMessage.Text = "发送(Ctrl+Enter)";
            this.btnSendMessage.UseVisualStyleBackColor = true;
            this.btnSendMessage.Click += new System.EventHandler(this.btnSendMessage_Click);
            // 
            // frmWFPUserChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 322);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWFPUserChat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "与1-50605的聊天记录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWFPUserChat_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.spcBottom.Panel1.ResumeLayout(false);
            this.spcBottom.Panel1.PerformLayout();
            this.spcBottom.Panel2.ResumeLayout(false);
            this.spcBottom.Panel2.PerformLayout();
            this.spcBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox rtbChatHistoryInfo;
        private System.Windows.Forms.SplitContainer spcBottom;
        private System.Windows.Forms.TextBox txtCurrentChat;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSendMessage;
        private System.Windows.Forms.Button btnClearHistory;
        private System.Windows.Forms.CheckBox chkOpenFormOnReceiveMsg;
    }
}

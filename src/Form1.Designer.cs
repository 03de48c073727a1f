namespace NaverInstantIndexing
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.npw = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nid = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.blogAdr = new System.Windows.Forms.TextBox();
            this.blgNm = new System.Windows.Forms.Label();
            this.btn = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.code = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.google_btn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(593, 423);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(182, 15);
            this.linkLabel1.TabIndex = 30;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "개발자에게 오류 제보하기";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(711, 15);
            this.label10.TabIndex = 25;
            this.label10.Text = "※ 어떠한 개인 정보도 수집하지 않습니다. 만약 개발자가 수집하는 데이터가 있을 경우 고소 가능합니다.";
            // 
            // npw
            // 
            this.npw.Location = new System.Drawing.Point(158, 95);
            this.npw.Name = "npw";
            this.npw.Size = new System.Drawing.Size(580, 25);
            this.npw.TabIndex = 22;
            this.npw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.npw_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 15);
            this.label2.TabIndex = 23;
            this.label2.Text = "네이버 PW";
            // 
            // nid
            // 
            this.nid.Location = new System.Drawing.Point(158, 49);
            this.nid.Name = "nid";
            this.nid.Size = new System.Drawing.Size(580, 25);
            this.nid.TabIndex = 20;
            this.nid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nid_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 15);
            this.label1.TabIndex = 21;
            this.label1.Text = "네이버 ID";
            // 
            // blogAdr
            // 
            this.blogAdr.Location = new System.Drawing.Point(158, 142);
            this.blogAdr.Name = "blogAdr";
            this.blogAdr.Size = new System.Drawing.Size(580, 25);
            this.blogAdr.TabIndex = 24;
            this.blogAdr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.blogAdr_KeyPress);
            // 
            // blgNm
            // 
            this.blgNm.AutoSize = true;
            this.blgNm.Location = new System.Drawing.Point(25, 145);
            this.blgNm.Name = "blgNm";
            this.blgNm.Size = new System.Drawing.Size(37, 15);
            this.blgNm.TabIndex = 19;
            this.blgNm.Text = "주소";
            // 
            // btn
            // 
            this.btn.BackColor = System.Drawing.Color.LimeGreen;
            this.btn.Location = new System.Drawing.Point(659, 347);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(116, 60);
            this.btn.TabIndex = 27;
            this.btn.Text = "네이버 색인";
            this.btn.UseVisualStyleBackColor = false;
            this.btn.Click += new System.EventHandler(this.btn_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(155, 213);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(217, 15);
            this.label6.TabIndex = 28;
            this.label6.Text = "현재는 티스토리만 제공합니다.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(155, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(425, 15);
            this.label3.TabIndex = 29;
            this.label3.Text = "https://test.tistory.com 일 경우 test.tistory.com 만 작성하세요.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(158, 283);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(397, 15);
            this.label9.TabIndex = 32;
            this.label9.Text = "암호가 틀리거나 사용 기한이 지난 경우 강제 종료 됩니다.";
            // 
            // code
            // 
            this.code.Location = new System.Drawing.Point(158, 255);
            this.code.Name = "code";
            this.code.Size = new System.Drawing.Size(580, 25);
            this.code.TabIndex = 26;
            this.code.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.code_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 260);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 15);
            this.label5.TabIndex = 31;
            this.label5.Text = "패스코드";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(155, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(397, 15);
            this.label4.TabIndex = 33;
            this.label4.Text = "https://example.com 일 경우 example.com 만 작성하세요.";
            // 
            // google_btn
            // 
            this.google_btn.BackColor = System.Drawing.Color.Gold;
            this.google_btn.Location = new System.Drawing.Point(537, 347);
            this.google_btn.Name = "google_btn";
            this.google_btn.Size = new System.Drawing.Size(116, 60);
            this.google_btn.TabIndex = 34;
            this.google_btn.Text = "구글 색인";
            this.google_btn.UseVisualStyleBackColor = false;
            this.google_btn.Click += new System.EventHandler(this.google_btn_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(158, 308);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(432, 15);
            this.label7.TabIndex = 35;
            this.label7.Text = "티스토리 암호 아니고, 개발자에게 전달 받은 \'패스코드\'입니다.";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.google_btn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.code);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.npw);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.blogAdr);
            this.Controls.Add(this.blgNm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "네이버 구글 자동 색인 프로그램";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox npw;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox nid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox blogAdr;
        private System.Windows.Forms.Label blgNm;
        private System.Windows.Forms.Button btn;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox code;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button google_btn;
        private System.Windows.Forms.Label label7;
    }
}

using System;
namespace JalneNia
{
    partial class frmWarehouse
    {
        private System.Windows.Forms.RadioButton _radVegetables;
        private System.Windows.Forms.RadioButton _radFlowers;
        private System.Windows.Forms.RadioButton _radSeeds;
        private System.Windows.Forms.RadioButton _radMaterials;
        private System.Windows.Forms.DataGridView _gridData;


        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.CheckBox _chkWarehouse;
        private System.Windows.Forms.Button _butOK;
        private System.Windows.Forms.ToolStripStatusLabel _tMsg;
        private System.Windows.Forms.Label _lblAllNum;
        private System.Threading.Thread thBeginning;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this._radVegetables = new System.Windows.Forms.RadioButton();
            this._radFlowers = new System.Windows.Forms.RadioButton();
            this._radSeeds = new System.Windows.Forms.RadioButton();
            this._radMaterials = new System.Windows.Forms.RadioButton();
            this._gridData = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this._tMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this._chkWarehouse = new System.Windows.Forms.CheckBox();
            this._butOK = new System.Windows.Forms.Button();
            this._lblAllNum = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this._gridData)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            
            // 
            // _radVegetables
            // 
            this._radVegetables.AutoSize = true;
            this._radVegetables.Checked = true;
            this._radVegetables.Location = new System.Drawing.Point(26, 11);
            this._radVegetables.Name = "_radVegetables";
            this._radVegetables.Size = new System.Drawing.Size(47, 16);
            this._radVegetables.TabIndex = 1;
            this._radVegetables.TabStop = true;
            this._radVegetables.Text = "果实";
            this._radVegetables.UseVisualStyleBackColor = true;
            this._radVegetables.CheckedChanged += new System.EventHandler(this._radVegetables_CheckedChanged);
            // 
            // _radFlowers
            // 
            this._radFlowers.AutoSize = true;
            this._radFlowers.Location = new System.Drawing.Point(423, 9);
            this._radFlowers.Name = "_radFlowers";
            this._radFlowers.Size = new System.Drawing.Size(47, 16);
            this._radFlowers.TabIndex = 2;
            this._radFlowers.Text = "鲜花";
            this._radFlowers.UseVisualStyleBackColor = true;
            this._radFlowers.Visible = false;
            // 
            // _radSeeds
            // 
            this._radSeeds.AutoSize = true;
            this._radSeeds.Location = new System.Drawing.Point(79, 11);
            this._radSeeds.Name = "_radSeeds";
            this._radSeeds.Size = new System.Drawing.Size(47, 16);
            this._radSeeds.TabIndex = 3;
            this._radSeeds.Text = "种子";
            this._radSeeds.UseVisualStyleBackColor = true;
            this._radSeeds.CheckedChanged += new System.EventHandler(this._radVegetables_CheckedChanged);
            // 
            // _radMaterials
            // 
            this._radMaterials.AutoSize = true;
            this._radMaterials.Location = new System.Drawing.Point(144, 11);
            this._radMaterials.Name = "_radMaterials";
            this._radMaterials.Size = new System.Drawing.Size(47, 16);
            this._radMaterials.TabIndex = 4;
            this._radMaterials.Text = "材料";
            this._radMaterials.UseVisualStyleBackColor = true;
            this._radMaterials.CheckedChanged += new System.EventHandler(this._radVegetables_CheckedChanged);
            // 
            // _gridData
            // 
            this._gridData.AllowUserToAddRows = false;
            this._gridData.AllowUserToDeleteRows = false;
            this._gridData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this._gridData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._gridData.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gridData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this._gridData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridData.Location = new System.Drawing.Point(2, 34);
            this._gridData.Name = "_gridData";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gridData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._gridData.RowHeadersVisible = false;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this._gridData.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this._gridData.RowTemplate.Height = 23;
            this._gridData.Size = new System.Drawing.Size(507, 326);
            this._gridData.TabIndex = 5;
            this._gridData.CellContentClick +=new System.Windows.Forms.DataGridViewCellEventHandler(_gridData_CellContentClick);
            this._gridData.CellEndEdit +=new System.Windows.Forms.DataGridViewCellEventHandler(_gridData_CellEndEdit);
            this._gridData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._gridData_DataError);
            this._gridData.Sorted += new System.EventHandler(this._gridData_Sorted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tMsg});
            this.statusStrip1.Location = new System.Drawing.Point(0, 390);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(513, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _tMsg
            // 
            this._tMsg.ForeColor = System.Drawing.Color.Red;
            this._tMsg.Name = "_tMsg";
            this._tMsg.Size = new System.Drawing.Size(0, 17);
            // 
            // _chkWarehouse
            // 
            this._chkWarehouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkWarehouse.AutoSize = true;
            this._chkWarehouse.Location = new System.Drawing.Point(14, 367);
            this._chkWarehouse.Name = "_chkWarehouse";
            this._chkWarehouse.Size = new System.Drawing.Size(48, 16);
            this._chkWarehouse.TabIndex = 7;
            this._chkWarehouse.Text = "全选";
            this._chkWarehouse.UseVisualStyleBackColor = true;
            this._chkWarehouse.CheckedChanged += new System.EventHandler(this._chkWarehouse_CheckedChanged);
            // 
            // _butOK
            // 
            this._butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._butOK.Location = new System.Drawing.Point(409, 365);
            this._butOK.Name = "_butOK";
            this._butOK.Size = new System.Drawing.Size(90, 20);
            this._butOK.TabIndex = 8;
            this._butOK.Text = "卖出所选作物";
            this._butOK.UseVisualStyleBackColor = true;
            this._butOK.Click += new System.EventHandler(this._butOK_Click);
            // 
            // _lblAllNum
            // 
            this._lblAllNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblAllNum.AutoSize = true;
            this._lblAllNum.ForeColor = System.Drawing.Color.Black;
            this._lblAllNum.Location = new System.Drawing.Point(105, 369);
            this._lblAllNum.Name = "_lblAllNum";
            this._lblAllNum.Size = new System.Drawing.Size(35, 12);
            this._lblAllNum.TabIndex = 9;
            this._lblAllNum.Text = "总值:";
            // 
            // frmWarehouse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 412);
            this.Controls.Add(this._lblAllNum);
            this.Controls.Add(this._butOK);
            this.Controls.Add(this._chkWarehouse);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this._gridData);
            this.Controls.Add(this._radMaterials);
            this.Controls.Add(this._radSeeds);
            this.Controls.Add(this._radFlowers);
            this.Controls.Add(this._radVegetables);
            this.Name = "frmWarehouse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "我的仓库";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWarehouse_FormClosing);
            this.Load += new System.EventHandler(this.frmWarehouse_Load);
            this.Shown += new System.EventHandler(this.frmWarehouse_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._gridData)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Data.DataTable dt = new System.Data.DataTable();
    }
}

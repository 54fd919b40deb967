/*
 * Drives the warehouse window. When the form is first shown, it adds the columns of the shared
 * table dt and starts a background thread that fetches produce, seeds and materials in turn,
 * tagging each row with category 1, 2 or 3. The radio buttons copy a filtered slice of dt into the
 * grid, after first writing the grid's edited amounts back into dt. Selling goes through
 * Repertory, either for every ticked, unlocked row via the button or for one row via its link
 * cell, and a success lowers that row's amount. The totals label is rebuilt by setALLNum, and
 * worker-thread code reaches controls only through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using JalneNia.Properties;



using Json;
using System.Data;

namespace JalneNia
{
    public partial class frmWarehouse : Form
    {
        public frmWarehouse()
        {
            InitializeComponent();
        }

        private void frmWarehouse_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs on the thread started in frmWarehouse_Shown, so every control change goes through
        /// Invoke. The three loads run one after another with a pause of 1000 to 1499 ms between
        /// them. Only after all three have finished does it show the produce view and compute the
        /// totals.
        /// </summary>
        private void Beginning()
        {
            this.Invoke(new MethodInvoker(() => 
            {
                this.Cursor = Cursors.AppStarting;
            }));

            setMessage("正在加载『果实』列表.....");
            getUserCrop();

            System.Random rSleep = new System.Random();
            int t = rSleep.Next(1000, 1500);
            System.Threading.Thread.Sleep(t);

            setMessage("正在加载『种子』列表.....");
            getUserCrop(2);

            rSleep = new System.Random();
            t = rSleep.Next(1000, 1500);
            System.Threading.Thread.Sleep(t);

            setMessage("正在加载『材料』列表.....");
            getUserCrop(3);

            setMessage("");
            this.Invoke(new MethodInvoker(() => 
            {
                // The produce button is already checked at design time, so no CheckedChanged fires
                // for it. Calling the handler directly with that button as sender fills the grid
                // now, and the handler never reads the null event args.
                _radVegetables_CheckedChanged(_radVegetables, null);
                this.Cursor = Cursors.Default;
            }));

            setALLNum();
        }

        /// <summary>
        /// 仓库组件
        /// </summary>
        /// <param name="type">1、果实|2、种子|3、材料</param>
        private void getUserCrop(int type = 1)
        {
            try
            {
                // The time string from FarmKey is parsed to int and used to build the key. A
                // non-numeric value throws here and ends in the catch below with nothing added.
                int farmTime = int.Parse(FarmKey.GetFarmTime());
                string farmKey = FarmKey.GetFarmKey(farmTime.ToString());
                string postData = "uinY=" + sys.uinY + "&uIdx=" + sys.uID + "&farmTime=" + farmTime + "&farmKey=" + farmKey;
                string url = "http://nc.qzone.qq.com/cgi-bin/cgi_farm_getusercrop?f=1";
                // Seeds use another endpoint with the same form fields, while materials use a
                // third endpoint whose form adds type=9.
                if (type == 2)
                {
                    url = "http://farm.qzone.qq.com/cgi-bin/cgi_farm_seed_list";
                }
                else if (type == 3)
                {
                    postData = "uinY=" + sys.uinY + "&uIdx=" + sys.uID + "&farmTime=" + farmTime + "&farmKey=" + farmKey + "&type=9";
                    url = "http://nc.qzone.qq.com/cgi-bin/cgi_farm_get_usercrystal";
                }
                string _back = PrivoTor.PostRequest(url, "http://ctc.appimg.qq.com/happyfarm/module/" + sys.FarmVersion, postData);
                JsonObject info = new JsonObject(_back);
                JsonObject cs = new JsonObject();
                int ci = 0;
                // The three replies differ in shape: produce rows sit under crop, material rows
                // under info, and the seed reply is itself the collection. In every case cs ends
                // up holding the array that the loop walks.
                switch (type)
                {
                    case 1:
                        ci = info.GetCollection("crop").GetCollection().Count;
                        cs = info.GetCollection("crop");
                        break;
                    case 2:
                        ci = info.GetCollection().Count;
                        cs = info;
                        break;
                    case 3:
                        ci = info.GetCollection("info").GetCollection().Count;
                        cs = info.GetCollection("info");
                        break;
                    default:
                        return;
                }
                if (ci > 0)
                {
                    for (int i = 0; i < ci; i++)
                    {
                        JsonObject crop = cs.GetCollection()[i];
                        System.Data.DataRow dr = dt.NewRow();
                        dr["cID"] = crop.GetValue("cId");
                        dr["数量"] = DalneTo.IntParse( crop.GetValue("amount"));
                        // The sell quantity starts equal to the full amount, so selling a row
                        // without editing it sells everything in stock.
                        dr["卖出"] = DalneTo.IntParse( dr["数量"]);
                        dr["名称"] = crop.GetValue("cName");
                        dr["价格"] = DalneTo.IntParse( crop.GetValue("price"));
                        dr["等级"] = DalneTo.IntParse( crop.GetValue("level"));
                        // Any nonzero isLock, for example 1, marks the row locked, while a
                        // non-numeric value parses to 0 and reads as unlocked.
                        dr["锁定"] = DalneTo.IntParse(crop.GetValue("isLock")) != 0;
                        // The category tag is what the radio filters and the write-back loop in
                        // _radVegetables_CheckedChanged match on.
                        dr["类型"] = type;
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception)
            {
                // A failure midway leaves the rows added so far in dt and only shows a status
                // message, so a category can be partly loaded.
                setMessage("加载数据不完整,可能网络忙!请稍后再试.");
            }
           
        }

        private void frmWarehouse_Shown(object sender, EventArgs e)
        {
            // The columns must exist before the worker thread starts, since getUserCrop fills rows
            // by these names. Fetched rows leave 选择 unset, and BoolParse reads that as false.
            dt.Columns.Add("cID");
            dt.Columns.Add("选择", typeof(bool));
            dt.Columns.Add("名称");
            dt.Columns.Add("价格", typeof(int));
            dt.Columns.Add("数量", typeof(int));
            dt.Columns.Add("卖出", typeof(int));
            dt.Columns.Add("等级", typeof(int));
            dt.Columns.Add("锁定", typeof(bool));
            dt.Columns.Add("类型", typeof(int));
            thBeginning = new Thread(new ThreadStart(Beginning));
            // As a background thread it does not keep the process alive once the window and
            // application close.
            thBeginning.IsBackground = true;
            thBeginning.Start(); 
        }

        /// <summary>
        /// Shared by the produce, seed and material buttons. Switching fires once for the button
        /// losing its check and once for the one gaining it, and only the checked sender does any
        /// work; nothing happens while dt is still empty.
        /// </summary>
        private void _radVegetables_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.RadioButton rsender=(System.Windows.Forms.RadioButton)sender;
            if (dt.Rows.Count > 0 && rsender.Checked)
            {
                DataView dv = new DataView(dt);
                if (rsender.Name == _radVegetables.Name)
                {
                    dv.RowFilter = "类型=1";
                }
                else if (rsender.Name == _radSeeds.Name)
                {
                    dv.RowFilter = "类型=2";
                }
                else if (rsender.Name == _radMaterials.Name)
                {
                    dv.RowFilter = "类型=3";
                }
                else if (rsender.Name == _radFlowers.Name)
                {

                }
                // Before the grid is replaced, the amounts and sell quantities in the current grid
                // table are copied back into dt. Rows are matched on both cID and category, and
                // only the first match in dt is updated.
                DataTable gridData = (DataTable)_gridData.DataSource??new DataTable();
                foreach (System.Data.DataRow gd in gridData.Rows)
                {
                    foreach (System.Data.DataRow dtr in dt.Rows)
                    {
                        if (dtr["cID"].ToString() == gd["cID"].ToString() &&
                            dtr["类型"].ToString() == gd["类型"].ToString())
                        {
                            dtr["数量"] = gd["数量"];
                            dtr["卖出"] = gd["卖出"];
                            break;
                        }
                    }
                }
                _gridData.DataSource = null;
                // Setting null first drops the old binding. ToTable gives the grid its own copy,
                // so later edits change that copy and reach dt only on the next switch; a sale
                // lowers the amount in both.
                _gridData.DataSource = dv.ToTable();
 			    _gridData.Columns["cID"].Visible = false;
                _gridData.Columns["类型"].Visible = false;
                _gridData.Columns["名称"].MinimumWidth = 100;
                _gridData.Columns["名称"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _gridData.Columns["选择"].Width = 50;
                _gridData.Columns["价格"].Width = 60;
                _gridData.Columns["数量"].Width = 60;
                _gridData.Columns["卖出"].Width = 60;
                _gridData.Columns["等级"].Width = 60;
                _gridData.Columns["锁定"].Width = 60;


                // The link column is unbound and survives rebinding. It is created once, and on
                // later switches it is only moved back to the front.
                if (_gridData.Columns.Contains("but"))
                {
                    _gridData.Columns["but"].DisplayIndex = 0;
                    _gridData.Columns["but"].Width = 50;
                }
                else
                {
                    DataGridViewLinkColumn but = new DataGridViewLinkColumn();
                    but.Name = "but";
                    but.HeaderText = string.Empty;
                    _gridData.Columns.Insert(0, but);
                    but.Text = "卖出";
                    but.Width = 50;
                }
                // Rows are recreated on rebind, so every link cell is given its label again;
                // _gridData_Sorted repeats this after sorting.
                foreach (DataGridViewRow row in _gridData.Rows)
                {
                    row.Cells["but"].Value = "卖出";
                }
                // Only the sell quantity and the tick box stay editable, and int columns are
                // right-aligned.
                foreach (DataGridViewColumn column in _gridData.Columns)
                {
                    if (column.ValueType == typeof(int))
                    {
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    switch (column.Name)
                    {
                        case "卖出":
                        case "选择":
                            column.ReadOnly = false;
                            break;
                        default:
                            column.ReadOnly = true;
                            break;
                    }
                }
            }
            // Resetting select-all fires _chkWarehouse_CheckedChanged only when it was checked
            // before; it then clears the ticks of the newly bound rows.
            _chkWarehouse.Checked = false;
            
        }

        /// <summary>
        /// Invoke blocks until the UI thread has set the text, so the loader thread moves on only
        /// after the message is shown.
        /// </summary>
        private void setMessage(string message)
        {
            this.Invoke(new MethodInvoker(() => 
            {
                _tMsg.Text = message;
            }));
        }

        private void frmWarehouse_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The field is null until the form has been shown, so closing before that skips the
            // abort.
            if (thBeginning != null)
            {
                thBeginning.Abort();
            }
        }

        /// <summary>
        /// Writes the checkbox state into the grid's own table, so only rows of the category on
        /// display are ticked or unticked.
        /// </summary>
        private void _chkWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            DataTable gridData = (DataTable)_gridData.DataSource ?? new DataTable();
            if (gridData.Rows.Count > 0)
            {
                foreach (System.Data.DataRow gd in gridData.Rows)
                {
                    gd["选择"] = _chkWarehouse.Checked;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and sells the rows one at a time. DoEvents lets the status text
        /// repaint, and every ticked, unlocked row is followed by a 1000 to 1499 ms pause, whether
        /// or not the sale succeeded.
        /// </summary>
        private void _butOK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("真的要把所选择的作物卖出吗?", "提示",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.No)
            {
                return;
            }

            _butOK.Enabled = false;
            // The category stays fixed until every row is sold, since Repertory picks the endpoint
            // from the checked radio button.
            _radVegetables.Enabled = _radSeeds.Enabled = _radMaterials.Enabled = false;
            DataTable gridData = (DataTable)_gridData.DataSource ?? new DataTable();
            if (gridData.Rows.Count > 0)
            {
                foreach (DataRow gd in gridData.Rows)
                {
                    if (DalneTo.BoolParse(gd["选择"])&&!DalneTo.BoolParse(gd["锁定"]))
                    {
                        // The sell quantity is capped at the amount, for example 12 against a
                        // stock of 8 becomes 8.
                        if (DalneTo.IntParse(gd["卖出"]) > DalneTo.IntParse(gd["数量"]))
                        {
                            gd["卖出"] =gd["数量"];
                        }
                        _tMsg.Text = string.Format("正在卖出{0}", gd["名称"].ToString());
                        Application.DoEvents();
                        // Repertory returns false without posting when the quantity is 0, so such
                        // rows are skipped apart from the pause.
                        if (Repertory(JalneNia.Properties.sys.uinY,Properties.sys.uID, gd["cID"].ToString(), gd["卖出"].ToString()))
                        {
                            // With an amount of 10 and a sale of 4 the amount becomes 6, and the
                            // sell quantity resets to 6, ready to sell the rest.
                            gd["数量"] = DalneTo.IntParse(gd["数量"]) - DalneTo.IntParse(gd["卖出"]);
                            gd["卖出"] = gd["数量"];
                        }
                        Application.DoEvents();
                        System.Random rSleep = new System.Random();
                        int t = rSleep.Next(1000,1500);
                        System.Threading.Thread.Sleep(t);
                        _tMsg.Text =string.Empty;

                    }
                }
            }
            _radVegetables.Enabled = _radSeeds.Enabled = _radMaterials.Enabled = true;
            _butOK.Enabled = true;
        }

        /// <summary>
        /// Posts one sale and returns true only when the reply contains the success phrase. A zero,
        /// negative or non-numeric quantity skips the request, and any exception is swallowed into
        /// false. The endpoint follows whichever radio button is checked at call time. Material
        /// sales rename the fields to num and id and drop onlineTime.
        /// </summary>
        private bool Repertory(string uinY, string uIdx, string cId,string number)
        {
            if (DalneTo.IntParse(number) > 0)
            {
                try
                {
                    int farmTime = int.Parse(FarmKey.GetFarmTime());
                    string farmKey = FarmKey.GetFarmKey(farmTime.ToString());
                    string url = "http://nc.qzone.qq.com/cgi-bin/cgi_farm_sale?mod=repertory&act=sale";
                    string referer = "http://ctc.appimg.qq.com/happyfarm/module/" + Properties.sys.FarmVersion;
                    string postData = "number=" + number + "&cId=" + cId + "&uinY=" + uinY + "&uIdx="
                                        + uIdx + "&farmTime=" + farmTime + "&farmKey=" + farmKey + "&onlineTime=0";
                    int type = 1;
                    if (_radSeeds.Checked)
                    {
                        type = 2;
                        url = "http://farm.qzone.qq.com/cgi-bin/cgi_farm_seed_sell";
                    }
                    else if (_radMaterials.Checked)
                    {
                        type = 3;
                        url = "http://farm.qzone.qq.com/cgi-bin/cgi_farm_sell_crystal";
                        postData = "num=" + number + "&id=" + cId + "&uinY=" + uinY + "&uIdx="
                                        + uIdx + "&farmTime=" + farmTime + "&farmKey=" + farmKey;
                    }
                    string _back = PrivoTor.PostRequest(url, referer, postData);
                    if (_back.Length > 0)
                    {
                        if (_back.IndexOf("成功卖出") > -1)
                        {
                            // Every successful sale, whether from the button or a link cell,
                            // lowers the row's amount in dt too, then refreshes the totals label.
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (dr["cID"].ToString() == cId && DalneTo.IntParse(dr["类型"]) == type)
                                {
                                    dr["数量"] = DalneTo.IntParse(dr["数量"]) - DalneTo.IntParse(number);
                                    break;
                                }
                            }
                            setALLNum();
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// An attached handler, even an empty one, stops the grid from showing its default error
        /// dialog, for example when text is typed into an int cell.
        /// </summary>
        private void _gridData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// After an edit in any cell, a locked row has its pending edit cancelled and its tick
        /// forced off. A sell quantity above the amount is cut down to it, so 12 against 8 becomes
        /// 8.
        /// </summary>
        private void _gridData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (DalneTo.BoolParse(_gridData["锁定", e.RowIndex].Value))
                {
                    _gridData.CancelEdit();
                    _gridData["选择", e.RowIndex].Value = false;
                }
                if (DalneTo.IntParse(_gridData["卖出", e.RowIndex].Value) > DalneTo.IntParse(_gridData["数量", e.RowIndex].Value))
                {
                    _gridData["卖出", e.RowIndex].Value = _gridData["数量", e.RowIndex].Value;
                }
            }
           
        }

        /// <summary>
        /// Sells a single row from its link cell. It confirms first, then refuses locked rows and
        /// rows with an empty stock, and posts only when the sell quantity is between 1 and the
        /// amount. A sell quantity of 0 or less returns with no message.
        /// </summary>
        private void _gridData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (_gridData.Columns[e.ColumnIndex].Name == "but")
                {

                    if (MessageBox.Show("真的要把『" + _gridData["名称", e.RowIndex].Value.ToString() + "』卖出吗?", "提示", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                    if (DalneTo.BoolParse(_gridData["锁定", e.RowIndex].Value))
                    {
                        MessageBox.Show("『" + _gridData["名称", e.RowIndex].Value.ToString() + "』锁定,不能卖!", "提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    int number =DalneTo.IntParse(_gridData["数量", e.RowIndex].Value);
                    if (number <= 0)
                    {
                        MessageBox.Show("『" + _gridData["名称", e.RowIndex].Value.ToString() + "』库存已空", "提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (DalneTo.IntParse(_gridData["卖出", e.RowIndex].Value) > 0)
                    {
                        if (number >= DalneTo.IntParse(_gridData["卖出", e.RowIndex].Value))
                        {
                            _tMsg.Text = string.Format("正在卖出{0}", _gridData["名称", e.RowIndex].Value.ToString());
                            if (Repertory(JalneNia.Properties.sys.uinY, Properties.sys.uID,
                                        _gridData["cID", e.RowIndex].Value.ToString(),_gridData["卖出", e.RowIndex].Value.ToString()))
                            {
                                MessageBox.Show("『" + _gridData["名称", e.RowIndex].Value.ToString() + "』卖出成功", "提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The row keeps its remaining stock; for example, 10 in stock and
                                // 3 sold leaves 7, and the sell quantity is reset to 7.
                                _gridData["数量", e.RowIndex].Value = number - DalneTo.IntParse(_gridData["卖出", e.RowIndex].Value);
                                _gridData["卖出", e.RowIndex].Value = _gridData["数量", e.RowIndex].Value;
                            }
                            else
                            {
                                MessageBox.Show("网络忙,请稍后再试", "提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            _tMsg.Text = string.Empty;
                        }
                        else
                        {
                            MessageBox.Show("『" + _gridData["名称", e.RowIndex].Value.ToString() + "』卖出数量不明确!", "提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Totals every category in dt, not only the rows in the grid. The count is the sum of the
        /// amounts, and the value sums price times amount. For example, prices 20 and 3 with
        /// amounts 5 and 10 give 15 items worth 130, shown with thousands separators. It runs
        /// through Invoke, so the loader thread can call it too.
        /// </summary>
        private void setALLNum()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                int money = 0, count = 0;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    money += DalneTo.IntParse(dr["价格"]) * DalneTo.IntParse(dr["数量"]);
                    count += DalneTo.IntParse(dr["数量"]);
                }
                _lblAllNum.Text = string.Format("总数量：{0} 个      总金额：{1} 金币", count, money.ToString("n0"));
            }));
        }

        private void _gridData_Sorted(object sender, EventArgs e)
        {
            // Sorting recreates the display order of the unbound link cells, so each one gets its
            // label again.
            foreach (DataGridViewRow row in _gridData.Rows)
            {
                row.Cells["but"].Value = "卖出";
            }
        }
    }
}

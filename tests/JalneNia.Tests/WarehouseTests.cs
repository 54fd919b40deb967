using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

public class WarehouseTests
{
    /// <summary>
    /// Five items across three categories; 玫瑰 is locked and 白萝卜 has none, which the refusal tests
    /// use.
    /// </summary>
    const string Warehouse = @"{""crop"":[
{""amount"":10,""cId"":1,""cName"":""草莓"",""price"":20,""level"":1,""isLock"":0},
{""amount"":4,""cId"":2,""cName"":""玫瑰"",""price"":50,""level"":20,""isLock"":1},
{""amount"":0,""cId"":3,""cName"":""白萝卜"",""price"":6,""level"":1,""isLock"":0}],
""seed"":[{""amount"":3,""cId"":1,""cName"":""草莓种子"",""price"":30,""level"":1,""isLock"":0}],
""material"":[{""amount"":7,""cId"":9001,""cName"":""水晶"",""price"":2,""level"":0,""isLock"":0}]}";

    /// <summary>Runs a test on a window loaded from a fresh stand-in holding Warehouse.</summary>
    static void Loaded(Action<Farm, Window> test)
    {
        using (Farm farm = new Farm(Warehouse))
        using (Window w = new Window(farm.Port))
        {
            w.WaitLoaded();
            test(farm, w);
        }
    }

    [Fact]
    public void LoadShowsProduceAndTotalsAllCategories()
    {
        Loaded((farm, w) =>
        {
            Assert.Equal(new[] { "草莓", "玫瑰", "白萝卜" }, w.Column("名称"));
            Assert.Equal(new[] { "False", "True", "False" }, w.Column("锁定"));
            Assert.Equal(new[] { "10", "4", "0" }, w.Column("卖出"));
            // Totals cover all three categories: 10+4+0+3+7 = 24 items and 10×20+4×50+0×6+3×30+7×2
            // = 504 coins.
            Assert.Equal("总数量：24 个      总金额：504 金币", w.Label);
        });
    }

    [Fact]
    public void LoadFailureShowsTheMessageAndLeavesTheGridEmpty()
    {
        // A free port with nothing listening, used as the proxy, makes every request fail.
        using (Window w = new Window(Farm.FreePort()))
        {
            w.WaitFor(() => w.Status == "加载数据不完整,可能网络忙!请稍后再试.");
            w.WaitLoaded();
            Assert.Empty(w.Column("名称"));
        }
    }

    [Fact]
    public void SwitchShowsOneCategoryAndKeepsEdits()
    {
        Loaded((farm, w) =>
        {
            // The edited sell quantity of 6 survives switching away and back.
            w.Set("卖出", 0, 6);
            w.Check("_radSeeds");
            Assert.Equal(new[] { "草莓种子" }, w.Column("名称"));
            w.Check("_radMaterials");
            Assert.Equal(new[] { "水晶" }, w.Column("名称"));
            w.Check("_radVegetables");
            Assert.Equal(new[] { "6", "4", "0" }, w.Column("卖出"));
        });
    }

    [Fact]
    public void SelectAllTicksAndUnticksEveryRow()
    {
        Loaded((farm, w) =>
        {
            w.Ui(() => w.Get<CheckBox>("_chkWarehouse").Checked = true);
            Assert.Equal(new[] { "True", "True", "True" }, w.Column("选择"));
            w.Ui(() => w.Get<CheckBox>("_chkWarehouse").Checked = false);
            Assert.Equal(new[] { "False", "False", "False" }, w.Column("选择"));
        });
    }

    [Fact]
    public void EditCutsTheSellQuantityAndUnticksLockedRows()
    {
        Loaded((farm, w) =>
        {
            // 99 is cut to the row's amount of 10; ticking the locked row is undone.
            w.Edit("卖出", 0, "99");
            Assert.Equal("10", w.Column("卖出")[0]);
            w.Edit("选择", 1, true);
            Assert.Equal("False", w.Column("选择")[1]);
        });
    }

    [Fact]
    public void SellTickedRowsSellsTheUnlockedOnes()
    {
        Loaded((farm, w) =>
        {
            w.Set("选择", 0, true);
            w.Set("卖出", 0, 4);
            w.Set("选择", 1, true);
            // Only the unlocked row sells: 10−4 = 6, the locked 玫瑰 stays at 4, and the totals drop
            // by 4×20 to 424 coins over 20 items.
            Sell(w);
            Assert.Equal(new[] { "6", "4", "0" }, w.Column("数量"));
            Assert.Equal("总数量：20 个      总金额：424 金币", w.Label);
            Assert.Contains("{\"amount\":6,\"cId\":1,", farm.Post("cgi_farm_getusercrop", ""));
            Assert.Contains("{\"amount\":4,\"cId\":2,", farm.Post("cgi_farm_getusercrop", ""));

            // A material sale goes through num/id, and a sell quantity above the amount is capped.
            w.Check("_radMaterials");
            w.Set("选择", 0, true);
            w.Set("卖出", 0, 99);
            Sell(w);
            Assert.Equal(new[] { "0" }, w.Column("数量"));
            Assert.Contains("{\"amount\":0,\"cId\":9001,", farm.Post("cgi_farm_get_usercrystal", "type=9"));

            // A click on another category while the sale runs does not move the sale to it. Mono's
            // PerformClick skips the CanSelect test that a mouse click passes, so it is made here.
            w.Check("_radVegetables");
            w.Set("选择", 0, true);
            w.Set("卖出", 0, 2);
            ToolStripStatusLabel status = w.Get<ToolStripStatusLabel>("_tMsg");
            EventHandler click = null;
            // Runs once, on the first status change of the sale, and queues a click on the seeds
            // button.
            click = (s, e) =>
            {
                status.TextChanged -= click;
                RadioButton seeds = w.Get<RadioButton>("_radSeeds");
                w.Form.BeginInvoke(new Action(() => { if (seeds.CanSelect) seeds.PerformClick(); }));
            };
            w.Ui(() => status.TextChanged += click);
            Sell(w);
            // The vegetable row still loses 2 (6 → 4) while the seed amount stays 3.
            Assert.Contains("{\"amount\":4,\"cId\":1,", farm.Post("cgi_farm_getusercrop", ""));
            Assert.Contains("{\"amount\":3,\"cId\":1,", farm.Post("cgi_farm_seed_list", ""));
        });
    }

    static void Sell(Window w)
    {
        // Started without waiting, so the one confirmation can be answered Yes before waiting for
        // the handler to end.
        var click = w.Begin("_butOK_Click", null, null);
        Assert.Equal("真的要把所选择的作物卖出吗?", w.Answer(DialogResult.Yes));
        w.End(click);
    }

    [Fact]
    public void SellOneRowLowersTheAmount()
    {
        Loaded((farm, w) =>
        {
            w.Set("卖出", 0, 3);
            var click = w.Link(0);
            Assert.Equal("真的要把『草莓』卖出吗?", w.Answer(DialogResult.Yes));
            Assert.Equal("『草莓』卖出成功", w.Answer(DialogResult.OK));
            w.End(click);
            // Selling 3 of 10 leaves 7 in both columns; totals drop to 21 items and 504 − 3×20 =
            // 444 coins.
            Assert.Equal(new[] { "7", "7" }, new[] { w.Column("数量")[0], w.Column("卖出")[0] });
            Assert.Equal("总数量：21 个      总金额：444 金币", w.Label);
            Assert.Contains("{\"amount\":7,\"cId\":1,", farm.Post("cgi_farm_getusercrop", ""));

            click = w.Link(0);
            w.Answer(DialogResult.No);
            w.End(click);
            Assert.Equal("7", w.Column("数量")[0]);
            Assert.Contains("{\"amount\":7,\"cId\":1,", farm.Post("cgi_farm_getusercrop", ""));
        });
    }

    [Fact]
    public void SellOneRowRefusals()
    {
        Loaded((farm, w) =>
        {
            Assert.Equal("『玫瑰』锁定,不能卖!", Refused(w, 1));
            Assert.Equal("『白萝卜』库存已空", Refused(w, 2));
            w.Set("卖出", 0, 11);
            Assert.Equal("『草莓』卖出数量不明确!", Refused(w, 0));
            Assert.Contains("{\"amount\":10,\"cId\":1,", farm.Post("cgi_farm_getusercrop", ""));
            Assert.Contains("{\"amount\":4,\"cId\":2,", farm.Post("cgi_farm_getusercrop", ""));

            // The stand-in now holds fewer than the grid shows, so it refuses the sale.
            farm.Post("cgi_farm_sale", "number=8&cId=1");
            w.Set("卖出", 0, 3);
            Assert.Equal("网络忙,请稍后再试", Refused(w, 0));
            Assert.Equal("10", w.Column("数量")[0]);
        });
    }

    static string Refused(Window w, int row)
    {
        // Answers the confirmation Yes, then returns the text of the box that follows.
        var click = w.Link(row);
        w.Answer(DialogResult.Yes);
        string text = w.Answer(DialogResult.OK);
        w.End(click);
        return text;
    }

    [Fact]
    public void SortKeepsTheLinkLabels()
    {
        Loaded((farm, w) =>
        {
            w.Ui(() => w.Grid.Sort(w.Grid.Columns["价格"], ListSortDirection.Descending));
            // Descending price puts 玫瑰 (50) before 草莓 (20) and 白萝卜 (6); the link cells keep their
            // 卖出 text.
            Assert.Equal(new[] { "玫瑰", "草莓", "白萝卜" }, w.Column("名称"));
            Assert.Equal(new[] { "卖出", "卖出", "卖出" }, w.Column("but"));
        });
    }
}

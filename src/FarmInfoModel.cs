/*
 * Plain data holders for crop and seed records, with no logic beyond getters and setters.
 * FarmInfoModel carries a list of cropsClass entries. Each crop owns one Asset_idClass and a set
 * of string fields. SeedInfoModel is a separate flat record that no other type here refers to.
 * Every value, numeric-looking or not, is kept as a string, so callers must do any parsing or
 * checking themselves.
 */
using System.Collections.Generic;

public class FarmInfoModel
{
    /// <summary>
    /// Stays null until a list is assigned, so readers must check for null before iterating.
    /// </summary>
    private List<cropsClass> _crops;
    public List<cropsClass> crops
    {
        get { return _crops; }
        set { _crops = value; }
    }
}
/// <summary>
/// One crop entry; apart from id and name, every string field starts as null.
/// </summary>
public class cropsClass
{
    /// <summary>
    /// Holds the nested asset record, which is null until set.
    /// </summary>
    private Asset_idClass _asset_id;

    public Asset_idClass asset_id
    {
        get { return _asset_id; }
        set { _asset_id = value; }
    }
    private string _cropGrow;

    public string cropGrow
    {
        get { return _cropGrow; }
        set { _cropGrow = value; }
    }
    private string _gossip;

    public string gossip
    {
        get { return _gossip; }
        set { _gossip = value; }
    }
    private string _harvestNum;

    public string harvestNum
    {
        get { return _harvestNum; }
        set { _harvestNum = value; }
    }
    /// <summary>
    /// Starts as an empty string, and the setter ignores null, so id is never null.
    /// </summary>
    private string _id = string.Empty;

    public string id
    {
        get { return _id; }
        set { if (value != null) _id = value; }
    }
    private string _insect;

    public string insect
    {
        get { return _insect; }
        set { _insect = value; }
    }
    /// <summary>
    /// Same rule as id: starts empty, a null assignment is ignored, and the property never returns
    /// null.
    /// </summary>
    private string _name = string.Empty;

    public string name
    {
        get { return _name; }
        set { if (value != null) _name = value; }
    }
    private string _nextText;

    public string nextText
    {
        get { return _nextText; }
        set { _nextText = value; }
    }
    private string _offsetX;

    public string offsetX
    {
        get { return _offsetX; }
        set { _offsetX = value; }
    }
    private string _offsetY;

    public string offsetY
    {
        get { return _offsetY; }
        set { _offsetY = value; }
    }
    private string _tip;

    public string tip
    {
        get { return _tip; }
        set { _tip = value; }
    }
    private string _type;

    public string type
    {
        get { return _type; }
        set { _type = value; }
    }
}
/// <summary>
/// Nested record of five independent string properties, each null until set.
/// </summary>
public class Asset_idClass
{
    private string _m;

    public string m
    {
        get { return _m; }
        set { _m = value; }
    }
    private string _m1;

    public string m1
    {
        get { return _m1; }
        set { _m1 = value; }
    }
    private string _m2;

    public string m2
    {
        get { return _m2; }
        set { _m2 = value; }
    }
    private string _m3;

    public string m3
    {
        get { return _m3; }
        set { _m3 = value; }
    }
    private string _s;

    public string s
    {
        get { return _s; }
        set { _s = value; }
    }
}



/// <summary>
/// Flat seed record of twelve string properties, all null until assigned, with no defaults or null
/// checks.
/// </summary>
public class SeedInfoModel
{
    /// <summary>
    /// Backing field for cId.
    /// </summary>
    string cid;

    public string cId
    {
        get { return cid; }
        set { cid = value; }
    }
    string _cLevel;

    public string cLevel
    {
        get { return _cLevel; }
        set { _cLevel = value; }
    }
    string _cName;

    public string cName
    {
        get { return _cName; }
        set { _cName = value; }
    }
    string _cType;

    public string cType
    {
        get { return _cType; }
        set { _cType = value; }
    }
    string _cropExp;

    public string cropExp
    {
        get { return _cropExp; }
        set { _cropExp = value; }
    }
    string _expect;

    public string expect
    {
        get { return _expect; }
        set { _expect = value; }
    }
    string _growthCycle;

    public string growthCycle
    {
        get { return _growthCycle; }
        set { _growthCycle = value; }
    }
    string _high_sale;

    public string high_sale
    {
        get { return _high_sale; }
        set { _high_sale = value; }
    }
    string _maturingTime;

    public string maturingTime
    {
        get { return _maturingTime; }
        set { _maturingTime = value; }
    }
    string _output;

    public string output
    {
        get { return _output; }
        set { _output = value; }
    }
    string _price;

    public string price
    {
        get { return _price; }
        set { _price = value; }
    }
    string _sale;

    public string sale
    {
        get { return _sale; }
        set { _sale = value; }
    }
}

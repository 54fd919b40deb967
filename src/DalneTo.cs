/*
 * Lenient converters the window uses on grid and JSON values: each parses its argument's text and
 * falls back to false or 0 when parsing fails, so "abc" gives 0.
 */
using System;

class DalneTo
{
    /// <summary>
    /// 需要类型
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static Boolean BoolParse(object obj)
    {
        Boolean _r = false;
        Boolean.TryParse(obj.ToString(), out _r);
        return _r;
    }

    /// <summary>
    /// 需要类型
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static Decimal DecimalParse(object obj)
    {
        Decimal _r = new Decimal(0);
        Decimal.TryParse(obj.ToString(), out _r);
        return _r;
    }
    
    /// <summary>
    /// 需要类型
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static Int32 IntParse(object obj)
    {
        int _r = 0;
        try
        {
            // Only IntParse catches the exception from calling ToString on null; BoolParse and
            // DecimalParse let it through.
            Int32.TryParse(obj.ToString(), out _r);
        }
        catch { }
        return _r;
    }
}

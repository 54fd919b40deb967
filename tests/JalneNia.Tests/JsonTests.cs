/*
 * Pins down how JsonObject reads text into models, collections and single key-value pairs, and how
 * Add, the indexer and Remove rewrite its text in place, keeping order, spacing and quoting.
 */
using System.Collections.Generic;
using Json;
using Xunit;

public class JsonTests
{
    [Fact]
    public void ReadsModelsCollectionsValuesAndNestedItems()
    {
        JsonObject model = new JsonObject(@"{""a"":1,""t"":""12:30"",""list"":[{""x"":1},{""x"":2}],""inner"":{""b"":""c,d""}}");
        Assert.True(model.isModel);
        // Keys come back in the order they appear in the text; numbers are read as strings such as
        // "1", and a missing key gives null.
        Assert.Equal(new List<string> { "a", "t", "list", "inner" }, model.GetKeys());
        Assert.Equal("12:30", model.GetValue("t"));
        Assert.Equal("1", model["a"]);
        Assert.Null(model["missing"]);

        JsonObject list = model.GetCollection("list");
        Assert.True(list.isCollection);
        Assert.Equal("2", list.GetCollection()[1].GetValue("x"));
        // GetCollection only answers for an array and GetJson only for an object; the other kind
        // gives null.
        Assert.Null(model.GetCollection("inner"));
        Assert.Equal("c,d", model.GetJson("inner").GetValue("b"));
        Assert.Null(model.GetJson("list"));

        // A bare pair with no braces is read as a single value with its own Key and Value.
        JsonObject value = new JsonObject(@"""a"":1");
        Assert.True(value.isValue);
        Assert.Equal("a", value.Key);
        Assert.Equal("1", value.Value);
        Assert.Empty(value.GetCollection());
        Assert.True(new JsonObject(" \n {\"a\":1}").isModel);

        Assert.Equal("12:30", model[1]);
        Assert.Equal("2", new JsonObject("[1,2]")[1]);
        JsonObject spaced = new JsonObject(@"{""a"": ""x{"", ""b"": 1}");
        Assert.Equal(new List<string> { "a", "b" }, spaced.GetKeys());
        Assert.Equal("x{", spaced.GetValue("a"));
    }

    [Fact]
    public void AddTheIndexerAndRemoveRewriteTheText()
    {
        JsonObject json = new JsonObject();
        json.Add("a", "1");
        // The first Add on an empty object writes a bare pair; the second wraps both in braces.
        Assert.Equal(@"""a"":1", json.ToString());
        json.Add("b", "2");
        Assert.Equal(@"{""a"":1,""b"":2}", json.ToString());
        // Adding an existing key replaces its value in place; text holding a comma is quoted,
        // digits are not.
        json.Add("a", "5");
        json.Add("c", "x,y");
        Assert.Equal(@"{""a"":5,""b"":2,""c"":""x,y""}", json.ToString());

        json["b"] = 7;
        json["d"] = 8;
        Assert.Equal(@"{""a"":5,""b"":7,""c"":""x,y"",""d"":8}", json.ToString());

        json.Remove("b");
        Assert.Equal(@"{""a"":5,""c"":""x,y"",""d"":8}", json.ToString());
        json.Remove("d");
        json.Remove("missing");
        // Removing a missing key changes nothing; a pair object can also be passed to Remove.
        json.Remove(new JsonObject(@"""a"":5"));
        Assert.Equal(@"{""c"":""x,y""}", json.ToString());
        json.Add("c", "p,q");
        Assert.Equal(@"{""c"":""p,q""}", json.ToString());

        JsonObject quoted = new JsonObject(@"{""a"":""x"",""b"":1}");
        quoted.Remove("a");
        Assert.Equal(@"{""b"":1}", quoted.ToString());
        quoted = new JsonObject(@"{""a"":""x"",""b"":1}");
        quoted["a"] = 5;
        Assert.Equal(@"{""a"":5,""b"":1}", quoted.ToString());
        quoted["a"] = "y,z";
        Assert.Equal(@"{""a"":""y,z"",""b"":1}", quoted.ToString());

        // Only the top-level key b is changed or removed, not a string value "b" or a b nested
        // inside x.
        JsonObject named = new JsonObject(@"{""a"":""b"",""x"":{""b"":2},""b"":1}");
        named["b"] = 3;
        Assert.Equal(@"{""a"":""b"",""x"":{""b"":2},""b"":3}", named.ToString());
        named.Remove("b");
        Assert.Equal(@"{""a"":""b"",""x"":{""b"":2}}", named.ToString());
        JsonObject pretty = new JsonObject(@"{""a"": ""x"", ""b"": 2}");
        pretty["a"] = 5;
        pretty.Remove("b");
        Assert.Equal(@"{""a"": 5}", pretty.ToString());

        JsonObject value = new JsonObject(@"""a"":1");
        // Adding to a bare pair turns it into an object; adding to an array appends elements, a
        // key and value as its own object.
        value.Add(new JsonObject(@"""f"":5"));
        Assert.Equal(@"{""a"":1,""f"":5}", value.ToString());
        JsonObject list = new JsonObject("[1,2]");
        list.Add("q", "1");
        list.Add(new JsonObject(@"{""x"":1}"));
        Assert.Equal(@"[1,2,{""q"":1},{""x"":1}]", list.ToString());
    }

    [Fact]
    public void EachSampleReadsAsAReply()
    {
        // Each lftemp sample parses, down to nested collections such as the first need of the
        // flower at index 13.
        JsonObject farm = new JsonObject(lftemp.farm());
        Assert.Equal("http://appimg.qq.com/happyfarm/flower", farm.GetValue("flowerPath"));
        Assert.Equal("草莓", farm.GetCollection("crop").GetCollection()[0].GetValue("cName"));
        Assert.Equal("99", farm.GetCollection("allFlower").GetCollection()[13].GetCollection("need").GetCollection()[0].GetValue("amount"));
        Assert.Equal("㊣Player", new JsonObject(lftemp.friend()).GetCollection()[0].GetValue("userName"));
        Assert.Equal(18, new JsonObject(lftemp.output()).GetCollection("farmlandStatus").GetCollection().Count);
        Assert.Equal("147995630", new JsonObject(lftemp.myinfo()).GetJson("user").GetValue("uId"));
        Assert.Equal("2254", new JsonObject(lftemp.farms()).GetCollection("crops").GetCollection()[1].GetJson("asset_id").GetValue("m"));
    }
}

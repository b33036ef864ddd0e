/*
 * Tests TParams. ParseSQL replaces named parameters with "?" placeholders and creates a parameter
 * for each name. Assigning a value sets the parameter's data type and marks it bound, and
 * parameters are looked up by name. The tests also load parameters from binary data and assign and
 * compare whole lists. Parsed builds the three-parameter list that several tests start from.
 */
using Borland.Vcl.Db;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>TParams and TParam.</summary>
  public class ParamsTests
  {
    static TParams Parsed(out string sql)
    {
      TParams ps = new TParams();
      // The text holds a plain name, a quoted name with a space, a colon inside a string literal
      // and a doubled colon. By the expected SQL, the literal is left alone and "::" becomes a
      // single ":" instead of starting a parameter.
      sql = ps.ParseSQL("select * from t where a = :A and b = :\"B c\" and s = ':x' and t::int > :Last", true);
      return ps;
    }

    [Fact]
    public void ParseSqlMakesParametersAndPlaceholders()
    {
      TParams ps = Parsed(out string sql);
      Assert.Equal("select * from t where a = ? and b = ? and s = ':x' and t:int > ?", sql);
      // Names keep their case and lose their quotes.
      Assert.Equal(new[] { "A", "B c", "Last" }, new[] { ps[0].Name, ps[1].Name, ps[2].Name });
    }

    [Fact]
    public void ValuesTypeAndBindParametersByName()
    {
      TParams ps = Parsed(out _);
      // "a" finds the parameter named "A", so lookup ignores case, as the later read through "A"
      // also shows.
      ps.ParamByName("a").Value = 5;
      Assert.Equal((TFieldType.ftInteger, true, (object)5), (ps[0].DataType, ps[0].Bound, ps.get_ParamValues("A")));
      // A semicolon-separated list of names sets the values in order; the 2.5 makes "Last" an
      // ftFloat.
      ps.set_ParamValues("B c;Last", new object[] { "x", 2.5 });
      Assert.Equal(new object[] { "x", 2.5 }, (object[])ps.get_ParamValues("B c;Last"));
      Assert.Equal(TFieldType.ftFloat, ps[2].DataType);
      // An unknown name throws rather than answering null.
      Assert.Throws<EDatabaseError>(() => ps.ParamByName("zz"));
    }

    [Fact]
    public void StoredParametersLoadWithAnEmptyValue()
    {
      // version 1, one parameter: name "A", input, string, a value of no bytes, not null, bound
      byte[] data = { 1, 0, 1, 0, 1, (byte)'A', 1, (byte)TFieldType.ftString, 0, 0, 0, 1 };
      Borland.Vcl.Classes.TMemoryStream s = new Borland.Vcl.Classes.TMemoryStream();
      s.Write(data, data.Length);
      // Rewound so that ReadBinaryData starts at the first written byte.
      s.Position = 0;
      TParams ps = new TParams();
      ps.ReadBinaryData(s);
      Assert.Equal(("A", TFieldType.ftString, true), (ps[0].Name, ps[0].DataType, ps[0].Bound));
    }

    [Fact]
    public void CreateAssignAndCompare()
    {
      TParams q = new TParams();
      TParam p = q.CreateParam(TFieldType.ftInteger, "A", TParamType.ptInput);
      TParams src = Parsed(out _);
      src.ParamByName("A").Value = 7;
      // AssignValues copies src's value into q's parameter of the same name; p is that parameter,
      // so it reads 7.
      q.AssignValues(src);
      Assert.Equal(7, p.Value);
      TParams r = new TParams();
      r.Assign(q);
      // IsEqual compares values too: changing one value makes the lists unequal.
      Assert.True(r.IsEqual(q));
      r[0].Value = 8;
      Assert.False(r.IsEqual(q));
    }
  }
}

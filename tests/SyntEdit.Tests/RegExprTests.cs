/*
 * Builds regular expressions with `Re`, which sets the expression and optionally a modifier
 * string, then checks them at a fixed one-based position through `MatchAt`. `MatchAt` hands
 * `Match` a position that it moves to the end of the match, and cuts the matched text out from
 * that position. The tests cover sub-expression positions and substitution, alternation and
 * repeats, character classes, anchors, back-references and modifiers, and the errors raised for
 * malformed expressions.
 */
using System;
using ecZRegExpr;
using Xunit;

namespace SyntEdit.Tests
{
  /// <summary>TecRegExpr. Positions are one-based; Match matches at the given position.</summary>
  public class RegExprTests
  {
    static TecRegExpr Re(string expr, string mods = null)
    {
      TecRegExpr r = new TecRegExpr();
      r.Expression = expr;
      if (mods != null) r.ModifierStr = mods;
      return r;
    }

    /// <summary>
    /// Answers null when nothing matches at pos. For "cat" at position 1 of "cattle", `Match` moves
    /// p to 4, so the call takes `Substring(0, 3)`.
    /// </summary>
    static string MatchAt(TecRegExpr r, string text, int pos)
    {
      int p = pos;
      return r.Match(text, ref p) ? text.Substring(pos - 1, p - pos) : null;
    }

    [Fact]
    public void MatchesWithSubExpressionsAndReplaces()
    {
      TecRegExpr r = Re(@"(\w+)\s*=\s*(\d+)");
      string text = "let count = 42;";
      // At position 1, `\w+` takes "let" and `\s*` takes the blank, but the next character is "c",
      // not "=". Since `Match` does not scan ahead, the length is 0.
      Assert.Equal(0, r.MatchLength(text, 1));
      // From position 5 the match runs over "count = 42", ten characters, and leaves the group
      // positions for the next asserts.
      Assert.Equal(10, r.MatchLength(text, 5));
      Assert.Equal(2, r.SubExprMatchCount);
      Assert.Equal((5, 5), (r[1], r.get_MatchLen(1)));
      // The indexer gives one-based starts: "4" is the thirteenth character of the text.
      Assert.Equal((13, 2), (r[2], r.get_MatchLen(2)));
      Assert.Equal("count", r.GetMatch(text, 1));
      // `\1` and `\2` insert the groups, `\t` inserts a tab and `\!` inserts a literal "!".
      Assert.Equal("42 -> count\t!", r.Substitute(text, @"\2 -> \1\t\!"));
    }

    [Fact]
    public void AlternationAndRepetition()
    {
      Assert.Equal("cat", MatchAt(Re("dog|cat|cow"), "cattle", 1));
      Assert.Null(MatchAt(Re("dog|cow"), "cattle", 1));
      Assert.Equal("<a><b>", MatchAt(Re("<.*>"), "<a><b>", 1));
      // The lazy `.*?` stops at the first ">", while the greedy form above runs to the last.
      Assert.Equal("<a>", MatchAt(Re("<.*?>"), "<a><b>", 1));
      // With four "a"s available, the upper bound of 3 limits the match.
      Assert.Equal("aaa", MatchAt(Re("a{2,3}"), "aaaa", 1));
      Assert.Null(MatchAt(Re("a{2,3}"), "ab", 1));
      Assert.Equal("aa", MatchAt(Re("a{2}"), "aaaa", 1));
      Assert.Equal("x", MatchAt(Re("xy?"), "xz", 1));
      Assert.Equal("abab", MatchAt(Re("(ab)+"), "ababa", 1));
      // an empty alternative or group matches the empty string
      Assert.Equal("b", MatchAt(Re("(a|)b"), "b", 1));
      Assert.Equal("xy", MatchAt(Re("x()y"), "xy", 1));
      // Without the g modifier repeats are lazy, and '?' makes them greedy again.
      Assert.Equal("a", MatchAt(Re("a+", "(?-g)"), "aaa", 1));
      Assert.Equal("aaa", MatchAt(Re("a+?", "(?-g)"), "aaa", 1));
    }

    [Fact]
    public void CharacterClasses()
    {
      Assert.Equal("b_9", MatchAt(Re(@"[a-z_\d]+"), "b_9-", 1));
      Assert.Equal("12", MatchAt(Re(@"[^a-z]+"), "12ab", 1));
      Assert.Equal(" \t", MatchAt(Re(@"\s+"), " \tx", 1));
      // `\W*` matches the empty string here, so the two word characters are both left for `\w\w`.
      Assert.Equal("ab", MatchAt(Re(@"\W*\w\w"), "ab", 1));
      Assert.Equal("-]", MatchAt(Re(@"[\-\]]+"), "-]x", 1));
      Assert.Equal("A", MatchAt(Re(@"\x41"), "A", 1));
      // The dot stops at a line break unless the s modifier is on.
      Assert.Equal("a", MatchAt(Re("a.?"), "a\nb", 1));
      Assert.Equal("a\nb", MatchAt(Re("a.b", "(?s)"), "a\nb", 1));
      // With the r modifier а-я takes ё too.
      Assert.Equal("ёж", MatchAt(Re("[а-я]+"), "ёж", 1));
      Assert.Null(MatchAt(Re("[а-я]+", "(?-r)"), "ё", 1));
    }

    [Fact]
    public void AnchorsAndWordBoundaries()
    {
      string text = "one\ntwo";
      // "one\n" takes four characters, so position 5 starts the second line, where `^` and `$`
      // hold while the m modifier is on.
      Assert.Equal("two", MatchAt(Re("^two$"), text, 5));
      // With m off, `^` holds only at the start of the text, not after a line break.
      Assert.Null(MatchAt(Re("^two", "(?-m)"), text, 5));
      Assert.Equal("one", MatchAt(Re(@"\Aone"), text, 1));
      Assert.Equal("two", MatchAt(Re(@"two\z"), text, 5));
      // Position 2 lies between "o" and "n", two word characters, so `\B` holds there, and `\b`
      // holds after "ne" at the line break.
      Assert.Equal("ne", MatchAt(Re(@"\Bne\b"), text, 2));
      Assert.Null(MatchAt(Re(@"\bne"), text, 2));
    }

    [Fact]
    public void BackReferencesAndModifiers()
    {
      Assert.Equal("abab", MatchAt(Re(@"(ab)\1"), "abab", 1));
      Assert.Null(MatchAt(Re(@"(ab)\1"), "abac", 1));
      Assert.Equal("Ab", MatchAt(Re(@"(a)b"), "Ab", 1));
      Assert.Null(MatchAt(Re(@"(a)b", "(?-i)"), "Ab", 1));
      // modifiers set after a match take effect on the next one
      TecRegExpr c = Re(@"(a)b");
      Assert.Equal("Ab", MatchAt(c, "Ab", 1));
      c.ModifierStr = "(?-i)";
      Assert.Null(MatchAt(c, "Ab", 1));
      // Modifiers written inside the expression apply from that point on. The case-sensitive
      // branch fails, and the case-insensitive "ab" takes "Ab".
      Assert.Equal("Ab", MatchAt(Re(@"(?-i)x|(?i)ab"), "Ab", 1));
      // With x on (the default) blanks and comments in the expression are skipped.
      Assert.Equal("ab", MatchAt(Re("a b # comment"), "ab", 1));
      Assert.Equal("a b", MatchAt(Re("a b", "(?-x)"), "a b", 1));

      TecRegExpr r = new TecRegExpr();
      // Modifiers that are on are listed after `?`, and those that are off after `-`.
      Assert.Equal("(?irgmx-s)", r.ModifierStr);
      r.ModifierI = false;
      r.ModifierS = true;
      Assert.Equal("(?rsgmx-i)", r.ModifierStr);
      Assert.Equal(2 + 4 + 8 + 16 + 32, r.ModifierMask);
    }

    [Theory]
    [InlineData("(ab", Unit.zreUnexpectedEnd)]
    [InlineData("[ab", Unit.zreUnexpectedEnd)]
    [InlineData("ab)", Unit.zreUnexpectedBracket)]
    [InlineData("(?q)a", Unit.zreUnexpectedModifier)]
    public void BadExpressionsRaiseTheirError(string expr, string message)
    {
      // Setting a malformed expression raises nothing by itself; it only makes `IsInvalid` true.
      TecRegExpr r = Re(expr);
      Assert.True(r.IsInvalid);
      int p = 1;
      // The error is raised once a match is tried, and its message is the library's constant for
      // that fault.
      Exception e = Assert.ThrowsAny<Exception>(() => r.Match("ab", ref p));
      Assert.Equal(message, e.Message);
    }
  }
}

/*
 * Exercises MyClass and the controls with xunit facts, rendering each control to a string and
 * checking the markup by exact match or regex. The post tests drive WebCustomControl1 by hand
 * through LoadPostData and RaisePostDataChangedEvent.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;
using ex02;
using WebControlLibrary1;
using Xunit;

public class Tests
{
    static string Html(Control control)
    {
        // A fresh StringWriter per call keeps each test's markup separate.
        var writer = new StringWriter();
        control.RenderControl(new HtmlTextWriter(writer));
        return writer.ToString();
    }

    [Fact]
    public void SuperTextSortsItsWordsCultureAwareAndRendersThemInATextInput()
    {
        var box = new SuperText.SuperText { Text = "e C b a" };
        box.Sort();
        // A culture-aware order puts C between b and e; an ordinal sort would put C first, since
        // uppercase code points come before lowercase.
        Assert.Equal("a b C e", box.Text);
        Assert.Matches("^<input [^>]*type=\"text\"[^>]* value=\"a b C e\"", Html(box));
    }

    [Fact]
    public void SuperTSortsItsDefaultText()
    {
        var box = new SuperText.SuperT();
        box.Sort();
        Assert.Equal("a b C e", box.Text);
    }

    [Fact]
    public void MyClassReturnsTheLastValueAddedUnderAName()
    {
        var store = new MyClass();
        store.AddItem("a", "1");
        Assert.Equal("1", store.GetItem("a"));
        store.AddItem("a", "2");
        Assert.Equal("2", store.GetItem("a"));
    }

    [Fact]
    public void MyClassGivesNullForAMissingNameAndRefusesANullName()
    {
        var store = new MyClass();
        // A missing name yields null rather than an exception.
        Assert.Null(store.GetItem("none"));
        Assert.Throws<ArgumentNullException>(() => store.AddItem(null, "1"));
    }

    [Fact]
    public void WebCustomControl1RendersTextAsTheValueOfAnInputNamedByUniqueID()
    {
        var input = new WebCustomControl1 { ID = "w", Text = "a b" };
        // ignoreCase accepts the tag as Input or input; with no naming container, UniqueID equals
        // the ID w.
        Assert.Equal("<Input value=\"a b\" name=\"w\" />", Html(input), ignoreCase: true);
    }

    [Fact]
    public void WebCustomControl1RaisesChangeOnlyWhenTextDiffers()
    {
        var input = new WebCustomControl1();
        var changes = 0;
        input.Change += (sender, e) => changes++;
        // Trace: null to null is no change, null to a counts one, a to a none, and a to null
        // counts two.
        input.Text = null;
        input.Text = "a";
        input.Text = "a";
        input.Text = null;
        Assert.Equal(2, changes);
    }

    [Fact]
    public void WebCustomControl1StoresADifferingPostAndRaisesChangeForIt()
    {
        var input = new WebCustomControl1 { ID = "w" };
        var changes = 0;
        input.Change += (sender, e) => changes++;
        // An empty post against a null Text counts as unchanged, and Text stays null.
        Assert.False(input.LoadPostData("w", new NameValueCollection { { "w", "" } }));
        Assert.Null(input.Text);
        var post = new NameValueCollection { { "w", "a" } };
        Assert.True(input.LoadPostData("w", post));
        Assert.Equal("a", input.Text);
        // Loading the post alone raises nothing; Change waits for RaisePostDataChangedEvent.
        Assert.Equal(0, changes);
        input.RaisePostDataChangedEvent();
        Assert.Equal(1, changes);
        // The same value again is no change, because Text already holds a.
        Assert.False(input.LoadPostData("w", post));
    }

    [Fact]
    public void WebCustomControl2RendersItsChildrenInACentredRedDiv()
    {
        var div = new WebCustomControl2();
        div.Controls.Add(new LiteralControl("child"));
        // The inline (?i:...) group accepts either casing of the style name, and \s* allows
        // whitespace around the child.
        Assert.Matches("^<div align=\"center\" style=\"(?i:background-color):red;\">\\s*child\\s*</div>$", Html(div));
    }

    [Fact]
    public void WebCustomControl3And4RenderAHeadingAndAButton()
    {
        foreach (var control in new Control[] { new WebCustomControl3(), new WebCustomControl4() })
            Assert.Matches("^<h3>Rendered Control</h3><(?i:input) value=\"Custom Button\" type=\"button\" onclick=\"[^\"]*alert", Html(control));
    }

    [Fact]
    public void WebCustomControl5WritesItsTextUnencoded()
    {
        // The text is expected verbatim, with no HTML encoding of the angle brackets.
        Assert.Equal("<b>a</b>", Html(new WebCustomControl5 { Text = "<b>a</b>" }));
    }
}

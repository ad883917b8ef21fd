/*
 * Joins the command-line words with spaces, then shows each control on them. The two SuperText
 * boxes are sorted, the sorted text goes into MyClass and is read back, and the words are posted
 * to WebCustomControl1 so its Change handler can run. Every control is rendered to the console
 * through one shared HtmlTextWriter.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using ex02;
using WebControlLibrary1;

// Shows the three parts at work on the words given on the command line.
static class Program
{
    static HtmlTextWriter html = new HtmlTextWriter(Console.Out);

    static void Print(Control control)
    {
        control.RenderControl(html);
        html.WriteLine();
        // Flush pushes the buffered markup out before the next Console.WriteLine, so rendered
        // controls and plain lines appear in call order.
        html.Flush();
    }

    static void Main(string[] args)
    {
        var words = string.Join(" ", args);

        var superText = new SuperText.SuperText { Text = words };
        superText.Sort();
        Print(superText);
        var superT = new SuperText.SuperT { Text = words };
        superT.Sort();
        Print(superT);

        var store = new MyClass();
        store.AddItem("sorted", superText.Text);
        Console.WriteLine(store.GetItem("sorted"));

        var input = new WebCustomControl1 { ID = "words" };
        input.Change += (sender, e) => Console.WriteLine("Change: " + input.Text);
        // The post is keyed by UniqueID so the control finds its own value, and the change event
        // is raised only when LoadPostData reports a change.
        if (input.LoadPostData(input.UniqueID, new NameValueCollection { { input.UniqueID, words } }))
            input.RaisePostDataChangedEvent();
        Print(input);

        var div = new WebCustomControl2();
        div.Controls.Add(new LiteralControl(words));
        Print(div);
        Print(new WebCustomControl3());
        Print(new WebCustomControl4());
        Print(new WebCustomControl5 { Text = words });
    }
}

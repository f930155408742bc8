using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Sklad.Forms;
using Sklad.Network;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// The caller's part: keeps the companies added.
    /// </summary>
    private class Companies : VAddCompanyDialog
    {
        public readonly List<VAddCompanyRequest> Added = new List<VAddCompanyRequest>();
        /// <summary>
        /// Only companies added through this same dialog count as existing.
        /// </summary>
        protected override bool CompanyExists(string companyName) { return Added.Any(r => r.Name == companyName); }
        protected override void AddCompany(VAddCompanyRequest companyRequest) { Added.Add(companyRequest); }
    }

    private class Payment : VPaymentDialog
    {
        public override bool AskForPaidSum { get; set; } = true;
        public override string ProductName { get { return "Bread"; } }
    }

    public LibraryTests()
    {
        // The typed sums parse, and the expected money texts from ToString("C") match the
        // dialog's, only when both use one culture; invariant keeps them fixed.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
    }

    private static void Type(Form form, string box, string text)
    {
        (box == null ? form.Controls.OfType<TextBox>().Single() : UI.Find<TextBox>(form, box)).Text = text;
    }

    private static void Answer(Form box, string message, string button)
    {
        // Works only where the message box keeps its text in Mono's field; see UI.MessageText.
        Assert.Contains(message, UI.MessageText(box));
        UI.Click(box, button);
    }

    [Fact]
    public void AddCompanyRequiresTheFullInfoOnlyWhenAskedAndRefusesANameThatExists()
    {
        Companies companies = new Companies();
        VAddCompanyRequest request = null;
        // The first OK, with only the name, is refused with an error naming Address, and the
        // dialog comes back to be completed.
        UI.Run(() => request = companies.Show("Acme", true, true),
            dialog =>
            {
                Assert.Equal("Add Company", dialog.Text);
                Assert.Equal("Acme", UI.Find<TextBox>(dialog, "Name").Text);
                UI.Click(dialog, "OK");
            },
            error => Answer(error, "Address", "OK"),
            dialog =>
            {
                Type(dialog, "Address", "1 Main St");
                Type(dialog, "UIC", "123456789");
                // The administrator's name is split at the first space: "Ivan" becomes the first
                // name, "Petrov Ivanov" the last.
                Type(dialog, "Administrator", "Ivan Petrov Ivanov");
                UI.Click(dialog, "OK");
            });
        Assert.Same(request, companies.Added.Single());
        // Phone is not asked, so it stays null.
        Assert.Equal(new[] { "Acme", "1 Main St", "123456789", "Ivan", "Petrov Ivanov", null }, new[] { request.Name, request.Address, request.UIC, request.AdminFirstName, request.AdminLastName, request.Phone });

        // Without the full info only Name is filled; the other fields stay null.
        UI.Run(() => request = companies.Show("Beta", false, true), dialog => UI.Click(dialog, "OK"));
        Assert.Equal(new[] { "Beta", null, null }, new[] { request.Name, request.Address, request.AdminFirstName });

        // A name that was already added is refused and Show gives null; Cancel gives null too, so
        // only Acme and Beta were added.
        UI.Run(() => request = companies.Show("Acme", false, true), dialog => UI.Click(dialog, "OK"), error => Answer(error, "already exists", "OK"));
        Assert.Null(request);
        UI.Run(() => request = companies.Show("Gamma", false, true), dialog => UI.Click(dialog, "Cancel"));
        Assert.Null(request);
        Assert.Equal(2, companies.Added.Count);
    }

    [Fact]
    public void PaymentAsksAgainUntilAPartPaymentIsConfirmedAndShowsTheRest()
    {
        decimal paid = 0;
        UI.Run(() => paid = new Payment().Show(100m, false),
            input =>
            {
                // With false as the second argument the check box is hidden.
                Assert.False(input.Controls.OfType<CheckBox>().Single().Visible);
                Type(input, null, "40");
                UI.Click(input, "OK");
            },
            question => UI.Click(question, "No"),
            input => { Type(input, null, "60"); UI.Click(input, "OK"); },
            question => UI.Click(question, "Yes"),
            rest => Answer(rest, 40m.ToString("C"), "OK"));
        Assert.Equal(60m, paid);
    }

    [Fact]
    public void AnOverpaymentShowsTheChangeAndTextThatIsNoNumberIsRefused()
    {
        Payment payment = new Payment();
        decimal paid = 0;
        UI.Run(() => paid = payment.Show(100m, true),
            input => { Type(input, null, "abc"); UI.Click(input, "OK"); },
            error => UI.Click(error, "OK"),
            input =>
            {
                Type(input, null, "120");
                // Checking this box is what leaves AskForPaidSum false once the dialog closes.
                input.Controls.OfType<CheckBox>().Single().Checked = true;
                UI.Click(input, "OK");
            },
            change => Answer(change, 20m.ToString("C"), "OK"));
        Assert.Equal(100m, paid);
        Assert.False(payment.AskForPaidSum);

        // OK on the untouched box pays the whole sum; Cancel gives decimal.MinValue rather than
        // zero.
        UI.Run(() => paid = payment.Show(100m, false), input => UI.Click(input, "OK"));
        Assert.Equal(100m, paid);
        UI.Run(() => paid = payment.Show(100m, false), input => UI.Click(input, "Cancel"));
        Assert.Equal(decimal.MinValue, paid);
    }

    [Fact]
    public void APriceItemShowsItsMarkupAndAppliesIt()
    {
        // With no markup the text is the price with two decimals; otherwise it is the percent, and
        // Price is 20.00 * (1 + 10 / 100) = 22.00, or with -25 %, 15.00.
        Assert.Equal(("20.00", 20.00m), (new VPriceItem(20.00m, 0).Text, new VPriceItem(20.00m, 0).Price));
        Assert.Equal(("10 %", 22.00m), (new VPriceItem(20.00m, 10).Text, new VPriceItem(20.00m, 10).Price));
        Assert.Equal("-25 %", new VPriceItem(20.00m, -25).Text);
        Assert.Equal(15.00m, new VPriceItem(20.00m, -25).Price);
    }

    /// <summary>
    /// A round trip through BinaryFormatter, which needs every type in the message graph to be
    /// [Serializable].
    /// </summary>
    private static T Copy<T>(T message)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        using (MemoryStream stream = new MemoryStream())
        {
            formatter.Serialize(stream, message);
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }

    [Fact]
    public void MessagesCarryTheirTableAndItemsThroughSerialization()
    {
        DataTable table = new DataTable("Items");
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Quantity", typeof(float));
        table.Rows.Add("Bread", 2f);

        VSaveOperationRequest request = Copy(new VSaveOperationRequest(OperationType.Sale, table) { Total = 3m });
        Assert.Equal((OperationType.Sale, 3m, "Items"), (request.OperationType, request.Total, request.GetTable().TableName));
        Assert.Equal(new object[] { "Bread", 2f }, request.GetTable().Rows[0].ItemArray);

        Assert.Equal(new object[] { "Bread", 2f }, Copy(new VDataTableResponse(table, false)).GetTable().Rows[0].ItemArray);
        // With true the response carries only the schema: both columns and their types, no rows.
        DataTable schema = Copy(new VDataTableResponse(table, true)).GetTable();
        Assert.Equal((2, 0, typeof(float)), (schema.Columns.Count, schema.Rows.Count, schema.Columns["Quantity"].DataType));
        // The string constructor sets Error.
        Assert.Equal("No such table", Copy(new VDataTableResponse("No such table")).Error);

        VListResponse list = Copy(new VListResponse(new VSkladResponse[] { new VCompanyResponse { Name = "Acme" }, new VCompanyResponse { Name = "Beta" } }));
        BindingSource source = new BindingSource { DataSource = list };
        // The list is bound through IListSource, and ContainsListCollection false makes the items
        // themselves the bound rows; each item's ToString gives its name.
        Assert.Equal(new[] { "Acme", "Beta" }, source.Cast<object>().Select(o => o.ToString()));
        Assert.False(((IListSource)list).ContainsListCollection);
    }
}

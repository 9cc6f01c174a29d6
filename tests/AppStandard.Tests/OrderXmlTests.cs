using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.InvoiceXml;
using Xunit;

namespace AppStandard.Tests
{
    // The order XML the app sends and the invoice XML it reads back (getOffer/getOrderInvoice).
    public class OrderXmlTests
    {
        [Fact]
        public void OrderSurvivesTheRoundTripWithLinesVoucherAndPaypalToken()
        {
            var order = new gallavo_order_xml
            {
                order = new orderType
                {
                    order_lines = new[]
                    {
                        new orderTypeOrder_line
                        {
                            product_id = new namedID { ID = "postcard", name = "Postkarte" }, quantity = 1, position = 0,
                            files = new[] { new namedID { ID = "1", name = "front" }, new namedID { ID = "2", name = "back" } },
                            price = new priceType { amount = 199, amountSpecified = true, vatpercent = 1900, vatpercentSpecified = true, currency = "EUR" }
                        }
                    },
                    vouchers = new[] { "WELCOME" },
                    payment = new orderTypePayment
                    {
                        method = orderTypePaymentMethod.paypalexpress,
                        details = new orderTypePaymentDetails { Item = new orderTypePaymentDetailsPaypal { token = "EC-42" } }
                    }
                }
            };

            var back = gallavo_order_xml.FromXmlString(order.ToXmlString());

            var line = Assert.Single(back.order.order_lines);
            Assert.Equal("postcard", line.product_id.ID);
            Assert.Equal(new[] { "front", "back" }, System.Array.ConvertAll(line.files, f => f.name));
            Assert.Equal(199, line.price.amount);
            Assert.True(line.price.amountSpecified);
            Assert.Equal("WELCOME", Assert.Single(back.order.vouchers));
            Assert.Equal(orderTypePaymentMethod.paypalexpress, back.order.payment.method);
            Assert.Equal("EC-42", Assert.IsType<orderTypePaymentDetailsPaypal>(back.order.payment.details.Item).token);
        }

        [Fact]
        public void InvoiceKeepsNegativeVoucherLinesAndTotals()
        {
            var xml = new invoice
            {
                order_lines = new[]
                {
                    new invoiceOrder_line { quantity = 2, text = "Postkarte", price = new invoicePrice { amount = 3.98f } },
                    new invoiceOrder_line { quantity = 1, text = "Gutschein", price = new invoicePrice { amount = -1f } }
                },
                vats = new[] { new invoiceVat { vatpercent = 19, vatamount = 0.48f } },
                price = new invoicePrice { amount = 2.98f }
            }.ToXmlString();

            var parsed = invoice.FromXmlString(xml);

            Assert.Equal(-1f, parsed.order_lines[1].price.amount);
            Assert.Equal(0.48f, Assert.Single(parsed.vats).vatamount);
            Assert.Equal(2.98f, parsed.price.amount);
        }
    }
}

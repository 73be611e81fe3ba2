/*
 * Opens the version menu item and checks that the single dialog shown gives the product name and
 * version.
 */
using System.Windows.Forms;
using Xunit;

namespace r_shipNo1.Tests
{
    public class VersionTests
    {
        [Fact]
        public void バージョン情報_shows_product_name_and_version()
        {
            using (var main = new F_main())
            {
                var seen = Ui.Run(() => { main.Show(); Ui.Menu(main, "バージョン情報"); }, Ui.Press("OK"));

                Assert.Equal(new[] { "r_shipNo1 バージョン情報：1.0.0" }, seen);
            }
        }
    }
}

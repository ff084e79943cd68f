/*
 * Supplies the Android header for BBSP HTML. It preconnects to and links the Roboto web font and
 * sets 13px dark text. Tables use 11px text at full width, with columns split 40/20/20/20 percent.
 */
using Mobile.Infrastructure.Chart.Targets.Bbsp;

namespace Mobile.Droid.Infrastructure.Html
{
    public class DroidBbspHtmlCodeStyler : BbspHtmlCodeStylerBase
    {
        protected override string StyleHeader => @"
<link rel='preconnect' href='https://fonts.googleapis.com'>
<link rel='preconnect' href='https://fonts.gstatic.com' crossorigin>
<link href='https://fonts.googleapis.com/css2?family=Roboto&display=swap' rel='stylesheet'>

<style>

    html {
        font-size: 13px;
        color: #212121;
        font-family: 'Roboto', sans-serif;
    }

    table {
        width: 100%;
        border-collapse: collapse;
        font-size: 11px;
        margin-top: 5px;
    }

    td:nth-child(1) {
        width: 40%;
    }

    td:nth-child(2) {
        width: 20%;
    }

    td:nth-child(3) {
        width: 20%;
    }

    td:nth-child(4) {
        width: 20%;
    }

</style>";
    }
}

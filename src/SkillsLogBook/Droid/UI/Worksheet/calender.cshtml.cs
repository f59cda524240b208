using System;
using System.Collections.Generic;
using System.Linq;
namespace SkillsLogBook.Droid.UI.Worksheet
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "4.11.0.776")]
    public class calender : calenderBase
    {
        public CalenderItem Model { get; set; }
        public override void Execute()
        {
WriteLiteral("<!DOCTYPE html>\r\n<html");

WriteLiteral(" lang=\"en\"");

WriteLiteral(">\r\n<head>\r\n    <meta");

WriteLiteral(" charset=\"utf-8\"");

WriteLiteral(">\r\n    <meta");

WriteLiteral(" http-equiv=\"X-UA-Compatible\"");

WriteLiteral(" content=\"IE=edge,chrome=1\"");

WriteLiteral(">\r\n    <title>Calendar</title>\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"style.css\"");

WriteLiteral(">\r\n</head>\r\n<body");

WriteLiteral(" style=\"-webkit-user-select: none;\"");

WriteLiteral(">\r\n    <form");

WriteLiteral(" action=\"hybrid:Calender\"");

WriteLiteral(" method=\"GET\"");

WriteLiteral(">\r\n        <section");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n            <table");

WriteLiteral(" class=\"cal\"");

WriteLiteral(">\r\n                <caption");

WriteLiteral(" style=\"width:100%;   padding-top:2%;\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" style=\"width:25%;\"");

WriteLiteral(" class=\" prev\"");

WriteLiteral("><a");

WriteAttribute("href", " href=\"", "\"", new System.Tuple<string, object, bool>[] {
new System.Tuple<string, object, bool>("", "prev-", true),
new System.Tuple<string, object, bool>("", Model.dt, false)
});


WriteLiteral("> <img");

WriteLiteral(" src=\"calendar_left.png\"");

WriteLiteral(" style=\"width:40%;\"");

WriteLiteral("></a></span>\r\n                    <span");

WriteLiteral(" style=\"width:25%;\"");

WriteLiteral(" class=\"next\"");

WriteLiteral("><a");

WriteAttribute("href", " href=\"", "\"", new System.Tuple<string, object, bool>[] {
new System.Tuple<string, object, bool>("", "next-", true),
new System.Tuple<string, object, bool>("", Model.dt, false)
});


WriteLiteral("><img");

WriteLiteral(" src=\"calendar_right.png\"");

WriteLiteral(" style=\"width:40%;\"");

WriteLiteral("></a></span>\r\n                    <b");

WriteLiteral(" style=\"width:50%; font-size:x-large;  \"");

WriteLiteral("> ");

            Write(Model.calHeader);

WriteLiteral("</b>\r\n\r\n                </caption>\r\n                <thead>\r\n                    <tr>\r\n   " +
"                     <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller;\"");

WriteLiteral(">Sun</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller;\"");

WriteLiteral(">Mon</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller;\"");

WriteLiteral(">Tue</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller\"");

WriteLiteral(">Wed</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller\"");

WriteLiteral(">Thu</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller\"");

WriteLiteral(">Fri</th>\r\n                        <th");

WriteLiteral(" style=\"width:14.28%; font-size:smaller\"");

WriteLiteral(">Sat</th> \r\n                    </tr>\r\n                </thead>\r\n                " +
"<tbody");

WriteLiteral(" style=\"width:100%; height:100%;\"");

WriteLiteral(">\r\n");


            
            #line 67 "..\..\..\UI\Worksheet\calender.cshtml"
 int currentDate = Model.lastmonthStartDate; string current = ""; bool IsLast = true; bool issameMonth = false; bool IsNext = false; List<int> datte = new List<int>();


            
            #line default
            #line hidden
            
            #line 68 "..\..\..\UI\Worksheet\calender.cshtml"
                       
                for (int i = 0; i < 6; i++)
                {

            
            #line default
            #line hidden
WriteLiteral("                        <tr");

WriteLiteral(" style=\"width:100%; font-size:large;  \"");

WriteLiteral(">\r\n");


            
            #line 72 "..\..\..\UI\Worksheet\calender.cshtml"
                     for (int j = 1; j <= 7; j++)
                    {
                        datte = IsNext ? Model.ndate : Model.pdate;
                        if (IsLast && currentDate > Model.lastmonthEndDate)
                        {
                            currentDate = 1;
                            IsLast = false; issameMonth = true;
                        }

                        if (issameMonth && currentDate > Model.currentmonthEndDate)
                        {
                            currentDate = 1;
                            issameMonth = false; IsNext = true;
                            datte = Model.ndate;
                        }
                        if (!issameMonth && !IsNext)
                            current = string.Format("td-" + currentDate.ToString() + "/" + Model.PrevMonthyear);
                        else if (IsNext)
                            current = string.Format("td-" + currentDate.ToString() + "/" + Model.NextMonthyear);
                        else current = string.Format("td-" + currentDate.ToString() + "/" + Model.month + "/" + Model.year.ToString());

                        if (Model.currentDay == currentDate && issameMonth)
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <td");

WriteLiteral(" style=\"width:14.28%; background:#6dafbf;\"");

WriteLiteral(" class=\"active\"");

WriteLiteral(">\r\n                                        <a");

WriteAttribute("href", " href=\"", "\"", new System.Tuple<string, object, bool>[] {
new System.Tuple<string, object, bool>("", current, false)
});


WriteLiteral(">\r\n");


            
            #line 99 "..\..\..\UI\Worksheet\calender.cshtml"
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            ");

            
            #line 99 "..\..\..\UI\Worksheet\calender.cshtml"
                                       Write(currentDate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            <br />\r\n");


            
            #line 101 "..\..\..\UI\Worksheet\calender.cshtml"
                                             if (Model.cdate.Contains(currentDate))
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_appointment.png\"");

WriteLiteral(" style=\"width:10%;  \"");

WriteLiteral(">\r\n");


            
            #line 103 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }
                                            else
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_no_appointment.png\"");

WriteLiteral(" style=\"width:10%;   \"");

WriteLiteral(">\r\n");


            
            #line 106 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </a>\r\n                                    </td>\r\n" +
"");


            
            #line 109 "..\..\..\UI\Worksheet\calender.cshtml"
                        }
                        else if (IsNext || IsLast)
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <td");

WriteLiteral(" style=\"width:14.28%;     background: #f3f3f3;\"");

WriteLiteral(" class=\"off\"");

WriteLiteral(">\r\n                                        <a");

WriteAttribute("href", " href=\"", "\"", new System.Tuple<string, object, bool>[] {
new System.Tuple<string, object, bool>("", current, false)
});


WriteLiteral(">\r\n");


            
            #line 113 "..\..\..\UI\Worksheet\calender.cshtml"
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            ");

            
            #line 113 "..\..\..\UI\Worksheet\calender.cshtml"
                                       Write(currentDate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            <br />\r\n                                            \r\n");


            
            #line 115 "..\..\..\UI\Worksheet\calender.cshtml"
                                            if (datte.Contains(currentDate))
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_appointment.png\"");

WriteLiteral(" style=\"width:10%;  \"");

WriteLiteral(">\r\n");


            
            #line 117 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }
                                            else
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_no_appointment.png\"");

WriteLiteral(" style=\"width:10%;   \"");

WriteLiteral(">\r\n");


            
            #line 120 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                            \r\n                                        <" +
"/a>\r\n                                    </td>\r\n");


            
            #line 124 "..\..\..\UI\Worksheet\calender.cshtml"
                        }
                        else
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <td");

WriteLiteral(" style=\"width:14.28%;      \"");

WriteLiteral(">\r\n                                        <a");

WriteAttribute("href", " href=\"", "\"", new System.Tuple<string, object, bool>[] {
new System.Tuple<string, object, bool>("", current, false)
});


WriteLiteral(">\r\n");


            
            #line 127 "..\..\..\UI\Worksheet\calender.cshtml"
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            ");

            
            #line 127 "..\..\..\UI\Worksheet\calender.cshtml"
                                       Write(currentDate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            <br />\r\n");


            
            #line 129 "..\..\..\UI\Worksheet\calender.cshtml"
                                             if (Model.cdate.Contains(currentDate))
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_appointment.png\"");

WriteLiteral(" style=\"width:10%;  \"");

WriteLiteral(">\r\n");


            
            #line 131 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }
                                            else
                                            {

            
            #line default
            #line hidden
WriteLiteral("                                                <img");

WriteLiteral(" src=\"calendar_no_appointment.png\"");

WriteLiteral(" style=\"width:10%;   \"");

WriteLiteral(">\r\n");


            
            #line 134 "..\..\..\UI\Worksheet\calender.cshtml"
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </a>\r\n                                    </td>\r\n" +
"");


            
            #line 137 "..\..\..\UI\Worksheet\calender.cshtml"
                        } currentDate++;
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </tr>\r\n");


            
            #line 141 "..\..\..\UI\Worksheet\calender.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                </tbody>\r\n            </table>\r\n        </section>\r\n    </f" +
"orm>\r\n</body>\r\n</html>\r\n");

        }
    }

    public class CalenderItem
    {
        public string calHeader { get; set; }
        public string dt { get; set; }
        public int lastmonthStartDate { get; set; }
        public int lastmonthEndDate { get; set; }
        public string PrevMonthyear { get; set; }
        public string NextMonthyear { get; set; }
        public int currentmonthEndDate { get; set; }
        public int currentDay { get; set; }
        public int year { get; set; }
        public string month { get; set; }
        public List<int> cdate { get; set; }
        public List<int> pdate { get; set; }
        public List<int> ndate { get; set; }
    }
}

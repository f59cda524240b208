#pragma warning disable 1591

namespace SkillsLogBook.Droid
{
    using System;
    using System.Collections.Generic;
    
    #line 1 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid\NetActivityHistoryView.cshtml"
    using CARD.Skillsbook.Core;
    
    #line default
    #line hidden
    
    #line 2 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid\NetActivityHistoryView.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid\NetActivityHistoryView.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class NetActivityHistoryView : RazorBase
    {
#line hidden
public System.Collections.Generic.List<CARD.Skillsbook.Core.OverallNetActivitySet> Model { get; set; }

        public override void Execute()
        {
WriteLiteral("\n<html>\n<head>\n<title>Trials</title> \n    <script");
WriteLiteral(" src=\"file:///android_asset/Scripts/jquery-1.10.1.min.js\"");
WriteLiteral("></script>\n    <script>\n        $(document).ready(function(){\n            var expanded = false;\n            $(\".ExpandCollapseAll\").click(function () {4\n                $(this).text(function(i){\n                    return expanded == false ? \"Collapse All\" : \"Expand All\";\n                })\n                if(expanded == false)\n                {\n                    $(\".tblAdminData\").addClass(\'expanded\');\n                    expanded = true;\n                }\n                else\n                {\n                    $(\".tblAdminData\").removeClass(\'expanded\');\n                    expanded = false;\n                }\n            });\n        })    \n    </script>\n\n    <style");
WriteLiteral(" type=\"text/css\"");
WriteLiteral(">\n\n    * { font-size: 1em; }\n\nbody \n{\n    background: none;\n    font-family: \"Helvetica Neue\", Arial;\n\n    margin: 20px 20px;\n}\n\na \n{ \n    color: rgb(28, 116, 248);\n    text-decoration: underline;\n}\n\na:visited\n{ \n    color: #0054a6;\n}\n\n\nh1, h2, h3, h4 {\n    color: black\n    font-weight: lighter;\n}\n\nh2 {\n    font-size: 1.3em;\n    line-height: 1.3em;\n    padding: 0;\n    margin: 5px 0;\n}\n\n.tblAdminData {border-collapse: collapse; background-color:#FAFAFA;margin:0;width:100%}\n.tblAdminData th,\n.tblAdminData td {padding:3px 10px}\n.tblAdminData th {background-color:#f0f6f1;text-align:left} \n\ntable.tblAdminData {border: 1px solid #DDD;}\n.tblAdminData tr {border-top:1px solid #DDD;}\n.tblAdminData tr + tr {border-top:1px solid #EEE;}\n.tblAdminData th, .tblAdminData td {border-left:1px solid #DDD;}\n.tblAdminData td + td, .tblAdminData th + th {border-left:1px solid #EEE;}\n\n.expandCollapse { \n    text-align: right;\n    display: inline-block;\n    float: right;\n}\n\n.set .expandCollapse {\n    content: url(\'expand.png\') \n}\n\n\n.expanded .expandCollapse {\n    content: url(\'collapse.png\');\n}\n\n.set .trial { display: none; }\n\n.expanded .trial { display: table-row; }\n\n    </style>\n</head>\n<body style=\'-webkit-user-select: none;\'>\n    <h2><strong>NET-Activity History</strong></h2>\n    <div");
WriteLiteral(" style=\"text-align: right\"");
WriteLiteral(">\n        <a");
WriteLiteral(" class=\"ExpandCollapseAll\"");
WriteLiteral(" href=\"#\"");
WriteLiteral(">Expand All</a>\n    </div>\n    <br />\n");
            
            #line 141 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
     foreach (var set2 in Model)
    {

            
            #line default
            #line hidden
WriteLiteral("        <table");
WriteLiteral(" class=\"set tblAdminData\"");
WriteLiteral(">\n            <tbody>\n                <tr");
WriteLiteral(" onclick=\"$(this).closest(\'.set\').toggleClass(\'expanded\');\"");
WriteLiteral(">\n                    <td");
WriteLiteral(" width=\"15%\"");
WriteLiteral(">Set ");
            
            #line 145 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                Write(set2.SetNumber);

            
            #line default
            #line hidden
WriteLiteral("</td>\n                    <td");
WriteLiteral(" width=\"20%\"");
WriteLiteral(">");
            
            #line 146 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                 Write(set2.FirstTrialDate);

            
            #line default
            #line hidden
WriteLiteral("</td>\n                    <td");
WriteLiteral(" width=\"20%\"");
WriteLiteral(">");
            
            #line 147 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                 Write(set2.Location.ToString());

            
            #line default
            #line hidden
WriteLiteral("</td>\n                    <td");
WriteLiteral(" width=\"20%\"");
WriteLiteral(">");
            
            #line 148 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                 Write(set2.TherapistName);

            
            #line default
            #line hidden
WriteLiteral("</td>\n                    <td");
WriteLiteral(" width=\"25%\"");
WriteLiteral("><img");
WriteLiteral(" class=\"expandCollapse\"");
WriteLiteral(" src=\"expand.png\"");
WriteLiteral(" /></td>\n                </tr>\n                <tr");
WriteLiteral(" class=\"trial\"");
WriteLiteral(">\n                    <th>Lesson Name</th>\n                    <th");
WriteLiteral(" colspan=\"3\"");
WriteLiteral(">Activity Name</th>\n                    <th>Target Correct</th>\n                </tr>\n");
            
            #line 157 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                    foreach (var entry in set2.Activities)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <tr");
WriteLiteral(" class=\"trial\"");
WriteLiteral(">\n                        <td>");
            
            #line 159 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                       Write(entry.LessonName);

            
            #line default
            #line hidden
WriteLiteral("</td>\n                        <td");
WriteLiteral(" colspan=\"3\"");
WriteLiteral(">");
            
            #line 160 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                      Write(entry.ActivityName);

            
            #line default
            #line hidden
WriteLiteral("</td>\n                        <td>");
            
            #line 161 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                       Write(Math.Round(entry.TargetCorrect * 100f));

            
            #line default
            #line hidden
WriteLiteral("%</td>\n                    </tr>\n");
            
            #line 163 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\n                <tr>\r\n                    <td");
WriteLiteral(" colspan=\"4\"");
WriteLiteral("></td>\r\n                    <td>\r\n                        <strong>Overall Correct: " +
        "");
            
            #line 170 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
                                          Write(Math.Round(set2.OverallCorrect * 100f));

            
            #line default
            #line hidden
WriteLiteral("% </strong>\r\n                    </td>\r\n                </tr> \n            </tbo" +
        "dy>\n        </table>\n");
WriteLiteral("        <br />\n");
            
            #line 177 "C:\iSource\Skillsbook\Skillsbook\SkillsLogBook.Droid/NetActivityHistoryView.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <br /><br /><br /><br /><br />\n    </body>\n</html>\n     \n");
        }
    }
}
#pragma warning restore 1591

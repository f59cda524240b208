#pragma warning disable 1591

namespace SkillsLogBook.Droid
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class TrialSummaryView : RazorBase
    {
#line hidden

 
public SkillsLogBook.Droid.UI.Worksheet.TrialSummaryAnd Model { get;set;} 

        public override void Execute()
        {






WriteLiteral("\r\n<html>\r\n<head>\r\n    <title>Trials</title>\r\n    <script src=\"file:///android_asset/Scripts/jquery-1.10.1.min.js" +
"\"></script>\r\n    <script>$(document).ready(function () {\r\n            var expanded = false;\r\n      " +
"      $(\".ExpandCollapseAll\").click(function () {\r\n                $(this).text(function (i) {\r\n        " +
"            return expanded == false ? \"Collapse All\" : \"Expand All\";\r\n                })\r\n              " +
"  if (expanded == false) {\r\n                    $(\".tblAdminData\").addClass(\'expanded\');\r\n              " +
"      expanded = true;\r\n                }\r\n                else {\r\n                    $(\".tblAdminData" +
"\").removeClass(\'expanded\');\r\n                    expanded = false;\r\n                }\r\n            })" +
";\r\n            ReadMoreOrLess(300);\r\n        })\r\n\r\n        function ReadMoreOrLess(numberOfchar) {\r\n    " +
"        // Configure/customize these variables.\r\n            var showChar = numberOfchar;  // How man" +
"y characters are shown by default\r\n            var ellipsestext = \"\";\r\n            var moretext = \"" +
"Read More\";\r\n            var lesstext = \"Read Less\";\r\n            $(\'.more\').each(function () {\r\n  " +
"              var content = $(this).text();\r\n                if (content.length > showChar) {\r\n       " +
"             var c = $(\'<div>\').text(content.substr(0, showChar)).html();\r\n                    var h = $(\'<div>\').text(content.substr(showChar" +
", content.length - showChar)).html();\r\n                    var html = c + \'<span class=\"moreellipses\">\' + ell" +
"ipsestext + \'&nbsp;</span><span class=\"morecontent\"><span style=\"display:none\">\' + h + \'</span>&nbsp;&n" +
"bsp;<a href=\"\" class=\"morelink\">\' + moretext + \'</a></span>\';\r\n                    $(this).html(html);" +
"\r\n                }\r\n            });\r\n            $(\".morelink\").click(function () {\r\n          " +
"      if ($(this).hasClass(\"less\")) {\r\n                    $(this).removeClass(\"less\");\r\n               " +
"     $(this).html(moretext);\r\n                } else {\r\n                    $(this).addClass(\"less\");\r\n" +
"                    $(this).html(lesstext);\r\n                }\r\n                $(this).parent().prev" +
"().toggle();\r\n                $(this).prev().toggle();\r\n                return false;\r\n            });\r" +
"\n        }</script>\r\n\r\n    <style type=\"text/css\">\r\n\r\n        * {\r\n            font-size: 1em;\r\n        }" +
"\r\n\r\n        body {\r\n            background: none;\r\n            font-family: \"Helvetica Neue\", Arial;\r" +
"\n            margin: 20px 20px;\r\n        }\r\n\r\n        a {\r\n            color: rgb(28, 116, 248);\r\n      " +
"      text-decoration: underline;\r\n        }\r\n\r\n            a:visited {\r\n                color: #0054a6;\r" +
"\n            }\r\n\r\n        h1, h2, h3, h4 {\r\n            color: black; font-weight: lighter;\r\n        }\r\n" +
"\r\n        h2 {\r\n            font-size: 1.3em;\r\n            line-height: 1.3em;\r\n            padding: 0;\r\n" +
"            margin: 5px 0;\r\n        }\r\n\r\n        .tblAdminData {\r\n            border-collapse: collapse;\r" +
"\n            background-color: #FAFAFA;\r\n            margin: 0;\r\n            width: 100%;\r\n        }\r\n\r\n" +
"            .tblAdminData th,\r\n            .tblAdminData td {\r\n                padding: 3px 10px;\r\n     " +
"       }\r\n\r\n            .tblAdminData th {\r\n                background-color: #f0f6f1;\r\n              " +
"  text-align: left;\r\n            }\r\n\r\n            strong, .tblAdminData th {\r\n                font-weight" +
": bold;\r\n                color: #333;\r\n            }\r\n\r\n        table.tblAdminData {\r\n            border:" +
" 1px solid #DDD;\r\n        }\r\n\r\n        .tblAdminData tr {\r\n            border-top: 1px solid #DDD;\r\n    " +
"    }\r\n\r\n            .tblAdminData tr + tr {\r\n                border-top: 1px solid #EEE;\r\n            " +
"}\r\n\r\n        .tblAdminData th, .tblAdminData td {\r\n            border-left: 1px solid #DDD;\r\n        }\r\n" +
"\r\n            .tblAdminData td + td, .tblAdminData th + th {\r\n                border-left: 1px solid #E" +
"EE;\r\n            }\r\n\r\n        tr.trial td {\r\n            background-color: #FFF;\r\n        }\r\n\r\n        .ex" +
"pandCollapse {\r\n            text-align: right;\r\n            display: inline-block;\r\n            float: r" +
"ight;\r\n        }\r\n\r\n        .set .expandCollapse {\r\n            content: url(\'expand.png\');\r\n        }" +
"\r\n\r\n\r\n        .expanded .expandCollapse {\r\n            content: url(\'collapse.png\');\r\n        }\r\n\r\n     " +
"   .set .trial {\r\n            display: none;\r\n        }\r\n\r\n        .expanded .trial {\r\n            displa" +
"y: table-row;\r\n        }\r\n\r\n        .notes-td {\r\n            word-break: break-all;\r\n        }\r\n    </s" +
"tyle>\r\n</head>\r\n<body style=\"-webkit-user-select: none;\">\r\n    <form action=\"Summary:Summary\" met" +
"hod=\"GET\">\r\n");



string Check = "<img src=\'check.gif\'>";
string Response = "Target";


WriteLiteral("\r\n\r\n        <h2>\r\n");



            if (Model.WorksheetType == CARD.Skillsbook.Model.WorksheetType.Tad)
            {

WriteLiteral("Step:");



            }

WriteLiteral(" ");



            Write(Model.TargetName);

WriteLiteral("\r\n        </h2>\r\n        <p>Lesson: ");



               Write(Model.LessonName);

WriteLiteral("<br>");



                               Write(Model.PatientName);

WriteLiteral("</p>\r\n        <strong>Mastery Criteria</strong>\r\n        <table class=\"tblAdminData\">\r\n" +
"            <tbody>\r\n                <tr><td>Overall ");



                                     Write(Math.Round(Model.MasteryCriteria.PercentageAll * 100, 2));

WriteLiteral("%</td><td>");



                                                             Write(Response);

WriteLiteral(" ");



                                                                     Write(Math.Round(Model.MasteryCriteria.PercentageTargets * 100, 2));

WriteLiteral("%</td><td>");



                                                                                                          Write(Model.MasteryCriteria.Nights);

WriteLiteral(" Night(s)</td><td>");



                                                                                                                                                   Write(Model.MasteryCriteria.Therapists);

WriteLiteral(" Therapist(s)</td></tr>\r\n            </tbody>\r\n        </table>\r\n        <br />\r\n        " +
"<div style=\"text-align: right\">\r\n            <a class=\"ExpandCollapseAll\" href=\"#\">Expand All</a>\r\n   " +
"     </div>\r\n        <br />\r\n");



            

          
            foreach (CARD.Skillsbook.Core.TrialSession s in Model.Sessions)
            {
                for (int i = s.Sets.Count - 1; i >= 0; --i)
                {
                    CARD.Skillsbook.Core.TrialSet set = s.Sets[i];
                    string l = string.Empty;
                    if (set.CanEditNote)
                    {
                        l = "<a href='summary:set=" + set.SetNumber + "?AppointmentID=" + s.AppointmentID + "?QuestionID=" + Model.questionid + "'>Edit Set Note</a>";
                    }
                    string strNote = System.Net.WebUtility.HtmlEncode(set.Note).Replace("\n", "<br/>").Replace("\r", "<br/>");
                    if (strNote != string.Empty)
                    {
                        strNote = strNote + "<br/><br/>";
                    }

#line default
#line hidden

WriteLiteral("                <table class=\"set tblAdminData\">\r\n                    <tbody>\r\n            " +
"            <tr onclick=\"$(this).closest(\'.set\').toggleClass(\'expanded\');\">\r\n                           " +
" <td><strong>Set ");




                                                    Write(set.SetNumber);

WriteLiteral("</strong></td>\r\n                            <td>");



                           Write(set.FirstTrialDate.ToString("g"));

WriteLiteral("</td>\r\n");



                             if (Model.WorksheetType == CARD.Skillsbook.Model.WorksheetType.NetSD)
                            {

WriteLiteral("                                <td>");



                               Write(set.Location);

WriteLiteral("</td>\r\n");



                            }

WriteLiteral("                            <td>");



                           Write(CARD.Core.Utilities.EnumUtil.GetDescription(set.TrialType));

WriteLiteral("</td>\r\n");



                             if (set.TrialType == CARD.Skillsbook.Model.DiscreteTrialType.MassTrial)
                            {

WriteLiteral("                                <td colspan=\"4\">");



                                        Write(s.TherapistName);

WriteLiteral(" <img class=\"expandCollapse\" src=\"expand.png\" /></td>\r\n");



                            }
                            else
                            {

WriteLiteral("                                <td colspan=\"3\">");



                                        Write(s.TherapistName);

WriteLiteral(" <img class=\"expandCollapse\" src=\"expand.png\" /></td>\r\n");



                            }

WriteLiteral("                        </tr>\r\n                        <tr>\r\n");



                             if (set.TrialType == CARD.Skillsbook.Model.DiscreteTrialType.MassTrial)
                            {

WriteLiteral("                                <td colspan=\"7\" class=\"notes-td\"><strong>Notes: </strong><br" +
" /><div class=\"more\">");



                                                                        Write(strNote);

WriteLiteral("</div> ");



                                                                                   Write(l);

WriteLiteral("</td>");



                            }
                            else
                            {

WriteLiteral("                                <td colspan=\"6\" class=\"notes-td\"><strong>Notes: </strong><br" +
" /><div class=\"more\">");



                                                                        Write(strNote);

WriteLiteral("</div> ");



                                                                                   Write(l);

WriteLiteral("</td>\r\n");



                            }

WriteLiteral("                        </tr>\n                        <tr>\n                            <th>#<" +
"/th>\n                            <th>Target</th>\n                            <th>Correct</th>\n        " +
"                    <th>Incorrect</th>\n                            <th>No Response</th>\n               " +
"             <th>Prompt</th>\n");



                             if (set.TrialType == CARD.Skillsbook.Model.DiscreteTrialType.MassTrial)
                            {

WriteLiteral("                                <th>Distractor</th>");



                            }

WriteLiteral("                        </tr>\r\n");



                             foreach (CARD.Skillsbook.Core.CARDPatientTrial t in set.Trials)
                            {

#line default
#line hidden



                               string TrialName = t.careGiverTrainings != null? t.careGiverTrainings.goalText:(t.Exemplar != null ? t.Exemplar.NameHTML : (t.SD.NameHTML.Length == 0 ? t.SD.EoText : t.SD.NameHTML));
                                if (t.IsFocused)
                                {
                                    TrialName = "* " + TrialName;
                                }

#line default
#line hidden

WriteLiteral("                            <tr class=\"trial\">\r\n                                <td>");



                               Write(t.TrialNumber);

WriteLiteral("</td>\r\n                                <td>");



                               Write((t.UsageType == CARD.Skillsbook.Model.DiscreteTrialUsageType.Focused) ? "<strong>" + TrialName + "</strong>" : TrialName);

WriteLiteral("</td>\r\n                                <td>\r\n");



                                       if (t.Response == CARD.Skillsbook.Model.DiscreteTrialResponseType.Correct && t.CARDPromptID == 0)
                                    {

                                        Write(Check);

WriteLiteral(" ");



                                     }
                                    else if (t.Response == CARD.Skillsbook.Model.DiscreteTrialResponseType.Correct && t.CARDPromptID != 0)
                                    {

WriteLiteral(" ");



WriteLiteral("P");



                                     }

WriteLiteral("                                </td>\r\n                                <td>\r\n");



                                      if (t.Response == CARD.Skillsbook.Model.DiscreteTrialResponseType.Incorrect || t.CARDPromptID != 0)
                                    {

                                        Write(Check);



                                     }

WriteLiteral("                                </td>\r\n                                <td>\r\n");



                                      if (t.Response == CARD.Skillsbook.Model.DiscreteTrialResponseType.NoResponse && t.CARDPromptID == 0)
                                    {

                                        Write(Check);

WriteLiteral(" ");



                                     }
                                    else if (t.Response == CARD.Skillsbook.Model.DiscreteTrialResponseType.NoResponse && t.CARDPromptID != 0)
                                    {

WriteLiteral(" ");



WriteLiteral("P");



                                     }

WriteLiteral("                                </td>\r\n                                <td>\r\n");



                                      if (t.CARDPromptID != 0)
                                    {

                                        int Exemplarid = 0;
                                        if (t.SD != null)
                                            Exemplarid = t.SD.SDID;
                                        else if (t.Exemplar != null)
                                            Exemplarid = t.Exemplar.Exemplar.SDID;

                                        
                                        CARD.Skillsbook.Core.CARDPromptDetail PromptType = CARD.Skillsbook.Core.SkillsbookRepository.GetPromptByPromptID(t.CARDPromptID, Exemplarid, t.PatientID, t.WorksheetType,t.ClientPromptID);

                                       
                                                                                             

                                        if (PromptType != null)
                                        {
                                            
                                         
WriteLiteral("                                            ");



                                            Write(PromptType.promptText);

WriteLiteral("\r\n");



                                        }
                                        else
                                        {
                                            
                                         
WriteLiteral("                                            ");



WriteLiteral(" \"N/A\"");

WriteLiteral("\r\n");



                                        }


                                     }

WriteLiteral("                                </td>\r\n");



                                     if (t.TrialType == CARD.Skillsbook.Model.DiscreteTrialType.MassTrial)
                                    {

WriteLiteral("                                    <td>");



                                       Write(t.DistracterItemType);

WriteLiteral("</td>");



                                    }

WriteLiteral("                            </tr>\r\n");



                            }

WriteLiteral("  ");

WriteLiteral("\r\n\r\n                        <tr>\r\n                            <td colspan=\"2\"></td>\r\n          " +
"                  <td>\r\n                                <strong>Overall: ");



                                                 Write(Math.Round(set.PercentCorrect * 100, 2));

WriteLiteral("% </strong><br />\r\n                                <strong>\r\n");



WriteLiteral("                                    ");



                               Write(Response);

WriteLiteral(":\r\n");



                                     if (set.WasTargetShown)
                                    {

                                        Write(Math.Round(set.PercentTargetCorrect * 100, 2));

WriteLiteral("%");



WriteLiteral(" ");



                                     }
                                    else
                                    {

WriteLiteral(" ");

WriteLiteral("Target Not Shown");



                                     }

WriteLiteral("                                </strong>\r\n                            </td>\r\n               " +
"             <td><strong>");



                                Write(Math.Round(set.PercentIncorrect * 100, 2));

WriteLiteral("%</strong></td>\r\n                            <td><strong>");



                                Write(Math.Round(set.PercentNoResponse * 100, 2));

WriteLiteral("%</strong></td>\r\n                            <td><strong>");



                                Write(Math.Round(set.PercentPrompt * 100, 2));

WriteLiteral("%</strong></td>\r\n");



                             if (set.TrialType == CARD.Skillsbook.Model.DiscreteTrialType.MassTrial)
                            {

WriteLiteral("                                <td></td>");



                            }

WriteLiteral("                        </tr>\r\n\r\n                    </tbody>\r\n                </table>\r\n" +
"");



WriteLiteral("                <br />\r\n");



                }
            } 

#line default
#line hidden

WriteLiteral(" ");

WriteLiteral("\r\n        <p>\r\n            <i>\r\n                * Prompted responses do not count towards p" +
"ercentages as mastery requires unprompted correct response.\r\n            </i>\r\n        </p>\r\n       " +
" <br /><br /><br />\r\n    </form>\r\n\r\n</body>\r\n</html>\r\n");

        }
    }
}
#pragma warning restore 1591

using System.Collections;
using System.Collections.Generic;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Common;
using EvvoDex.Template.MacroWizard;
using Xunit;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Macro text: evaluated through the program's own Expression (src/Common/Expression.cs) on
    /// the core parser, and the date macros the macro wizard writes and reads back
    /// (src/MacroWizard/MacroWizardConvertMacroString.cs).
    /// </summary>
    public class MacroTests
    {
        private static EasyVariant Evaluate(string macro)
        {
            Expression expression = new Expression();
            expression.FieldNames = new ArrayList { "氏名", "日付", "点数" };
            expression.FieldDatas = new ArrayList { "山田", "2001/1/1 01:01:01", "85" };
            expression.Expression = macro;
            return expression.Answer;
        }

        [Fact]
        public void MacroTextEvaluatesFieldsOperatorsAndFunctions()
        {
            // FLD looks names up without regard to case; an unknown field is empty text.
            Assert.Equal("山田", Evaluate("fld( \"氏名\" )").TextValue);
            Assert.Equal("", Evaluate("FLD(\"住所\")").TextValue);
            // Comparisons give 1/0 and drive IF; field text compares as a number.
            Assert.Equal("OK", Evaluate("IF( FLD(\"点数\") > 80 , \"OK\",\"NG\")").TextValue);
            Assert.Equal("NG", Evaluate("IF( FLD(\"点数\") >= 90 , \"OK\",\"NG\")").TextValue);
            // & joins text, BR is a line break, string functions count characters from 1.
            Assert.Equal("様山田" + System.Environment.NewLine + "うえ", Evaluate("\"様\" & FLD(\"氏名\") & BR & MID(\"あいうえお\",3,2)").TextValue);
            Assert.Equal("アイうえお", Evaluate("REPLACE(\"あいうえお\",\"あい\",\"アイ\")").TextValue);
            Assert.Equal("あい|えお", Evaluate("LEFT(\"あいうえお\",2) & \"|\" & RIGHT(\"あいうえお\",2)").TextValue);
            // Numbers shown as text round half up to whole numbers unless FORMAT is used.
            Assert.Equal("13", Evaluate("12 + 0.5").TextValue);
            Assert.Equal("4", Evaluate("(-2 + 13) % 7").TextValue);
            Assert.Equal("1,234", Evaluate("FORMAT(1234,\"#,###\")").TextValue);
            Assert.Equal("0.123", Evaluate("FORMAT(0.1234,\"0.###\")").TextValue);
            Assert.Equal("2002/1/1 01:01:01.0000000", Evaluate("ADDYEARS(\"2001/1/1 01:01:01\",1)").TextValue);
        }

        [Fact]
        public void WizardDateMacroEvaluatesAndReadsBack()
        {
            MacroWizardDaytimeCalcInfo info = new MacroWizardDaytimeCalcInfo();
            info.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
            info.InputDbField = "日付";
            info.DaytimeCalcList.Add("直接 +1 年");
            info.DaytimeCalcList.Add("直接 -2 日");
            info.OutputFormatFlag = true;
            info.OutputFormat = "yyyy年MM月dd日";

            string macro = null;
            Assert.True(new MacroWizardConvertMacroString(info).CalculateListToMacro(ref macro));
            Assert.Equal("DATEFORMAT( ADDDAYS( ADDYEARS( FLD( \"日付\" ), 1 ), -2 ), \"yyyy年MM月dd日\", 0 )", macro);
            Assert.Equal("2001年12月30日", Evaluate(macro).TextValue);

            // Selecting the whole macro in the wizard parses it back into the same settings.
            MacroWizardDaytimeCalcInfo back = new MacroWizardDaytimeCalcInfo();
            back.MacroText = macro;
            back.MacroTextSelStartIndex = 0;
            back.MacroTextSelLength = macro.Length;
            MacroWizardConvertMacroString reader = new MacroWizardConvertMacroString(back);
            reader.OneLineData = new List<string>();
            Assert.True(reader.MacroToCheckStr());
            Assert.True(reader.MacroToDaytimeCalcInfo());
            Assert.Equal(DESIGNATED_METHOD.DB_INPUT, back.BaseDaytimeInputKind);
            Assert.Equal("日付", back.InputDbField);
            Assert.Equal(new[] { "直接 +1 年", "直接 -2 日" }, back.DaytimeCalcList.ToArray());
            Assert.True(back.OutputFormatFlag);
            Assert.Equal("yyyy年MM月dd日", back.OutputFormat);
            Assert.True(back.KanjiDisplay);
            Assert.False(back.JapaneseCalendarDisplay);
        }

        [Fact]
        public void ErrorsCarryTheirCodeAndShowAsZero()
        {
            // A wrong argument count is error 201, in the program's functions and the parser's own.
            EasyVariant wrongCount = Evaluate("FLD(\"氏名\", \"日付\")");
            Assert.Equal(201, wrongCount.ErrorCode);
            Assert.Equal("0", wrongCount.TextValue);
            Assert.Equal(201, Evaluate("IF(1, 2)").ErrorCode);
            // A date that does not parse fails the evaluation (202); the error reaches the answer
            // through the enclosing expression.
            Assert.Equal(202, Evaluate("\"日付:\" & DATEFORMAT(FLD(\"氏名\"), \"yyyy\")").ErrorCode);
            // Broken syntax and unknown names are errors too, and never look like a value.
            Assert.True(Evaluate("(1 + 2").IsError);
            Assert.True(Evaluate("NOSUCH(1)").IsError);
            Assert.True(Evaluate("1 / 0").IsError);
            Assert.False(Evaluate("\"1 / 0\"").IsError);
        }
    }
}

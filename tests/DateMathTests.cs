/*
 * Pins the Date helpers and the Mathspc and PChart statistics to fixed inputs whose expected
 * values can be worked out by hand. The constructor fixes the culture before each test runs.
 */
using System;
using System.Globalization;
using System.Threading;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    public class DateMathTests
    {
        public DateMathTests()
        {
            // xUnit builds a new instance for every test, so each one runs with the invariant
            // culture and the slash-separated date text compares the same on any machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void MonthHelpersReadYearMonth()
        {
            // February 2024 starts on a Thursday and, as a leap month, has 29 days; February 2023
            // has 28.
            Assert.Equal(DayOfWeek.Thursday, Date.GetWeekOfFirst("2024/02"));
            Assert.Equal(29, Date.GetMonthDays("2024/02"));
            Assert.Equal(28, Date.GetMonthDays("2023/02"));
            STDate m = Date.GetYMDate("2023/04");
            Assert.Equal("2023/04", m.Date_YM);
            Assert.Equal("2023/04/01", m.First_YMD);
            Assert.Equal("2023/04/30", m.End_YMD);
            Assert.Equal(30, m.YM_Days);
            Assert.Equal(DayOfWeek.Saturday, m.Week_First);
            Assert.Throws<FormatException>(() => Date.GetMonthDays("2023-xx"));
        }

        [Fact]
        public void FormatsAndParsesDatesAndTimes()
        {
            Assert.Equal("2024/03/05", Date.GetDate(new DateTime(2024, 3, 5)));
            Assert.Equal("14:15", Date.GetTimeShort(new DateTime(2024, 3, 5, 14, 15, 59)));
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), Date.GetDate());
            Assert.Matches("^[0-2][0-9]:[0-5][0-9]$", Date.GetTimeShort());
            Assert.Equal(new DateTime(2024, 3, 5, 8, 30, 0), Date.ConvertDataTime("2024/03/05", "08:30"));
            Assert.Equal(new DateTime(2024, 3, 5, 8, 30, 15), Date.ConvertDataTime("2024/3/5", "8:30:15"));
            // A date lacking its day part throws IndexOutOfRangeException, and month 13 throws
            // ArgumentOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Date.ConvertDataTime("2024/03", "08:30"));
            Assert.Throws<ArgumentOutOfRangeException>(() => Date.ConvertDataTime("2024/13/01", "08:30"));
        }

        /// <summary>
        /// Only HH:MM with hours 00 to 23 and minutes 00 to 59 passes; a seconds field or letters
        /// fail.
        /// </summary>
        [Theory]
        [InlineData("23:59", true)]
        [InlineData("00:00", true)]
        [InlineData("24:00", false)]
        [InlineData("12:60", false)]
        [InlineData("08:30:00", false)]
        [InlineData("ab:10", false)]
        public void ChecksShortTimes(string time, bool valid)
        {
            Assert.Equal(valid, Date.isTimeHHMM(time));
        }

        [Fact]
        public void ComparesShortTimes()
        {
            // Times compare within one day, so 23:00 is later than 01:00 with no wrap past
            // midnight; the operator may carry spaces, and 8:30 equals 08:30 as values.
            Assert.True(Date.CompareTimeHM("23:00", "01:00", ">"));
            Assert.True(Date.CompareTimeHM("08:30", "08:30", " >= "));
            Assert.True(Date.CompareTimeHM("08:29", "08:30", "<"));
            Assert.True(Date.CompareTimeHM("08:30", "08:30", "<="));
            Assert.True(Date.CompareTimeHM("08:30", "8:30", "=="));
            Assert.False(Date.CompareTimeHM("08:30", "08:30", "!="));
            // A non-numeric part gives false, but a time with no colon throws.
            Assert.False(Date.CompareTimeHM("x:30", "08:30", "=="));
            Assert.Throws<IndexOutOfRangeException>(() => Date.CompareTimeHM("0830", "08:30", "=="));
        }

        [Fact]
        public void AddsMonthsAndDays()
        {
            // 31 January plus one month lands on 29 February, the last day of the shorter month,
            // and a bare year-month is read as its first day.
            Assert.Equal(new DateTime(2024, 2, 29), Date.AddMonth("2024/01/31", 1));
            Assert.Equal(new DateTime(2023, 11, 1), Date.AddMonth("2024/01", -2));
            Assert.Equal(DateTime.Now.AddMonths(1).Date, Date.AddMonth("bad/date/x", 1).Date);
            Assert.Equal("2025/01/01", Date.AddDays("2024/12/31", 1));
            Assert.Equal("2024/02/29", Date.AddDays("2024/03/01", -1));
            Assert.Equal("", Date.AddDays("bad", 1));
        }

        [Fact]
        public void MathspcDescribesTheSample()
        {
            // Sorted 2, 4, 6: mean 4, median 4, range 4; squared deviations 4+4+0 = 8 over n-1 = 2
            // give S2 4 and S 2.
            Mathspc odd = new Mathspc(new float[] { 6, 2, 4 });
            Assert.Equal(3, odd.Count);
            Assert.Equal(12f, odd.SumValue);
            Assert.Equal(6f, odd.Max);
            Assert.Equal(2f, odd.Min);
            Assert.Equal(4f, odd.Xbar);
            Assert.Equal(4f, odd.Median);
            Assert.Equal(4f, odd.R);
            Assert.Equal(4f, odd.S2);
            Assert.Equal(2f, odd.S);
            // An even count averages the two middle values: 1, 2, 3, 10 gives (2+3)/2 = 2.5.
            Assert.Equal(2.5f, new Mathspc(new float[] { 10, 1, 3, 2 }).Median);

            Mathspc empty = new Mathspc(new float[0]);
            Assert.Equal(0f, empty.Xbar);
            Assert.Equal(0f, empty.S);
            // One value gives S = NaN, as 0/0 with n-1 = 0, whereas an empty sample reports 0.
            Assert.True(float.IsNaN(new Mathspc(new float[] { 5 }).S));
        }

        [Fact]
        public void MathspcCapabilityAndLimits()
        {
            // Mean 5 and S 0.5 give Cp = (10-4)/(6x0.5) = 2, CpU = (10-5)/1.5 = 3.33 and CpL =
            // (5-4)/1.5 = 0.67, and Cpk takes the smaller CpL; Ca = |5-7|/3 = 0.67 from the spec
            // centre 7 and half-width 3.
            Mathspc m = new Mathspc(new float[] { 4.5f, 5, 5.5f });
            m.USL = 10;
            m.LSL = 4;
            Assert.Equal(0.5f, m.S, 4);
            Assert.Equal(0.6667f, m.Ca, 3);
            Assert.Equal(2f, m.Cp, 3);
            Assert.Equal(3.3333f, m.CpU, 3);
            Assert.Equal(0.6667f, m.CpL, 3);
            Assert.Equal(m.CpL, m.Cpk, 3);
            // Control limits are mean ± NS x S with NS 3 by default, so 5 ± 1.5; with NS 2 they
            // become 5 ± 1.
            Assert.Equal(3f, m.NS);
            Assert.Equal(6.5f, m.UCL, 4);
            Assert.Equal(3.5f, m.LCL, 4);
            m.NS = 2;
            Assert.Equal(6f, m.UCL, 4);
            Assert.Equal(4f, m.LCL, 4);

            Mathspc centred = new Mathspc(new float[] { 6.5f, 7, 7.5f });
            centred.USL = 10;
            centred.LSL = 4;
            Assert.Equal(0f, centred.Ca, 4);
            Assert.Equal(centred.Cp, centred.Cpk, 4);
        }

        [Fact]
        public void PChartSetsEachSampleAndTheChartLimits()
        {
            NumChart[] samples = new NumChart[2];
            samples[0].LotQty = 5000;
            samples[0].NQty = 1000;
            samples[0].DQty = 100;
            samples[1].LotQty = 2000;
            samples[1].NQty = 400;
            samples[1].DQty = 40;
            PChart chart = new PChart(samples);

            // Both samples are 10% defective (100/1000, 40/400), so the centre line is 10. Sample
            // limits are 10 ± 3 x sqrt(10 x 90 / n): ± 2.846 for n 1000 and ± 4.5 for n 400. The
            // chart's own limits equal the second pair, the widest.
            Assert.Equal(10f, chart.CL, 4);
            Assert.Equal(10f, chart.PBar, 4);
            Assert.Equal(12.846f, samples[0].UCL, 3);
            Assert.Equal(7.154f, samples[0].LCL, 3);
            Assert.Equal(14.5f, samples[1].UCL, 3);
            Assert.Equal(5.5f, samples[1].LCL, 3);
            Assert.Equal(14.5f, chart.UCL, 3);
            Assert.Equal(5.5f, chart.LCL, 3);

            // The grid has a label column plus one column per sample, named 1 and 2, and six rows
            // holding LotQty, NQty, DQty, P, UCL and LCL as text.
            Assert.Equal(6, chart.dt.Rows.Count);
            Assert.Equal(3, chart.dt.Columns.Count);
            Assert.Equal("批量", chart.dt.Rows[0][0]);
            Assert.Equal("400", chart.dt.Rows[1]["2"]);
            Assert.Equal("40", chart.dt.Rows[2]["2"]);
            Assert.Equal("10", chart.dt.Rows[3]["1"]);
            Assert.Equal("LCL", chart.dt.Rows[5][0]);

            chart.NS = 2;
            Assert.Equal(6, chart.dt.Rows.Count);
            Assert.Equal(13f, chart.UCL, 3);
            Assert.Equal(7f, chart.LCL, 3);
            Assert.Equal(13f, float.Parse((string)chart.dt.Rows[4]["2"], CultureInfo.InvariantCulture), 3);
        }

        [Fact]
        public void PChartClampsLowLimitsToZero()
        {
            NumChart[] samples = new NumChart[1];
            samples[0].NQty = 10;
            samples[0].DQty = 1;
            PChart chart = new PChart(samples);
            // With n 10 the lower limit 10 - 28.46 is negative and reads as 0; the upper limit is
            // 38.46.
            Assert.Equal(0f, samples[0].LCL);
            Assert.Equal(0f, chart.LCL);
            Assert.Equal(38.46f, chart.UCL, 2);
            samples[0].NQty = 150;
            samples[0].DQty = 3;
            // P follows the current counts: 3/150 = 2%.
            Assert.Equal(2f, samples[0].P);
        }
    }
}

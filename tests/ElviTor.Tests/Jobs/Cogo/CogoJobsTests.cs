/*
 * Drives the COGO screens the way a user would, through the ScreenDriver helpers. Text goes into
 * named boxes, handlers are invoked by name, and results are read from named boxes and labels. A
 * message box is captured by registering AnswerMessage before the click that raises it. In the
 * same way, the point editor is answered by an Answer<frmStorePointEditor> registered before the
 * store click. Document.ProjectData.ListStore is shared with other tests, so stored points are
 * found by counting back from the end of the collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;

namespace ElviTor.Tests.Jobs.Cogo
{
    /// <summary>The tools of the COGO screen (frmCOGO), each through the page or form it opens.</summary>
    public class CogoJobsTests
    {
        /// <summary>
        /// Works on any screen object, form or control, as long as it has a QUADATIATextBox field
        /// of that name.
        /// </summary>
        static void Type(object screen, string field, string text)
        {
            Get<QUADATIATextBox>(screen, field).Text = text;
        }

        /// <summary>
        /// Passes the named button itself as the sender, so a handler shared by several buttons
        /// receives the key that was pressed.
        /// </summary>
        static void Press(object screen, string handler, string button)
        {
            Call(screen, handler, Get<object>(screen, button), EventArgs.Empty);
        }

        /// <summary>Enters the points of a form's A/B/C/D slots: each slot change keeps the boxes of the slot left.</summary>
        static void Slots(Form form, params string[][] points)
        {
            ComboBox slot = Get<ComboBox>(form, "comboBoxID");
            for (int i = 0; i < points.Length; i++)
            {
                // The slot is selected before its boxes are typed into, because changing the slot
                // keeps what is in the boxes for the slot being left.
                slot.SelectedIndex = i;
                Type(form, "textBoxX", points[i][0]);
                Type(form, "textBoxY", points[i][1]);
                Type(form, "textBoxH", points[i][2]);
            }
        }

        static string[] Result(Form form)
        {
            // Returns the shown text, so the assertions check the number of decimals as well as
            // the values.
            return new[] { Get<QUADATIATextBox>(form, "textBoxPointX").Text, Get<QUADATIATextBox>(form, "textBoxPointY").Text, Get<QUADATIATextBox>(form, "textBoxPointH").Text };
        }

        // The area of a polygon, through the area screen.
        [Fact]
        public void AreaScreenGivesAreaAndPerimeterOfThePolygon()
        {
            ctlArea area = new ctlArea();
            string shown = null;
            // The triangle A(0,0), B(30,0), C(30,40) has area 30·40/2 = 600 and perimeter 30 + 40
            // + 50 = 120.
            foreach (string[] p in new[] { new[] { "A", "0", "0" }, new[] { "B", "30", "0" }, new[] { "C", "30", "40" } })
            {
                // Two points enclose nothing.
                if (p[0] == "C")
                {
                    // Registered before the click so the message box is answered and its text is
                    // kept.
                    AnswerMessage(text => shown = text);
                    Click(area, "buttonCount_Click");
                    Assert.Equal(ElviTor.Properties.Resources.Msg_Area_PtNotEnough, shown);
                }
                Type(area, "textBoxName", p[0]);
                Type(area, "textBoxX", p[1]);
                Type(area, "textBoxY", p[2]);
                Click(area, "buttonAdd_Click");
            }
            AnswerMessage(text => shown = text);
            Click(area, "buttonCount_Click");
            // Contains, not Equal, because the message surrounds the three-decimal numbers with
            // other text.
            Assert.Contains("600.000", shown);
            Assert.Contains("120.000", shown);
        }

        /// <summary>Each order button of the area screen, found by its caption, moves the selected point (C of A-E) as it says.</summary>
        [Theory]
        [InlineData("上移", "ACBDE")]
        [InlineData("下移", "ABDCE")]
        [InlineData("置顶", "CABDE")]
        [InlineData("置底", "ABDEC")]
        public void AreaScreenOrderButtonsMoveThePointAsCaptioned(string caption, string order)
        {
            using (Form host = new Form())
            {
                // The area control gets a parent form, and the form is shown before any row is
                // selected.
                ctlArea area = new ctlArea { Parent = host };
                host.Show();
                ListView rows = Get<ListView>(area, "lvCalArea");
                // All five points sit at (0,0); only their names matter for the order.
                foreach (char name in "ABCDE")
                {
                    Type(area, "textBoxName", name.ToString());
                    Type(area, "textBoxX", "0");
                    Type(area, "textBoxY", "0");
                    Click(area, "buttonAdd_Click");
                }
                // Index 2 is C, the point each button moves.
                rows.Items[2].Selected = true;
                // Single fails the test if no button, or more than one, carries the caption.
                QUADATIAButton button = area.Controls.OfType<QUADATIAButton>().Single(b => b.Text == caption);
                // Moving a point must raise no dialog.
                Assert.Empty(Ui.Dialogs(() => button.PerformClick(null, EventArgs.Empty)));
                Assert.Equal(order, string.Concat(rows.Items.Cast<ListViewItem>().Select(i => i.Text)));
            }
        }

        [Fact]
        public void LengthScreenGivesPlanAndSpatialDistanceAndAzimuth()
        {
            ctlLength length = new ctlLength();
            // A(100,100,10) and B(100,112,15) give a plan distance of 12 and a height difference
            // of 5, so the spatial distance is √(144 + 25) = 13.
            Type(length, "textBoxXA", "100");
            Type(length, "textBoxYA", "100");
            Type(length, "textBoxHA", "10");
            Type(length, "textBoxXB", "100");
            Type(length, "textBoxYB", "112");
            Type(length, "textBoxHB", "15");
            Click(length, "buttonResolve_Click");
            // B lies due east of A (x north): azimuth 90 degrees.
            Assert.Equal(string.Format("{0} 12.00   {1} 13.00   {2} {3}", ElviTor.Properties.Resources.Txt_Dist2D, ElviTor.Properties.Resources.Txt_Dist3D,
                ElviTor.Properties.Resources.Txt_Azimuth, Dms.ToString(Math.PI / 2, Dms.StringType.Degree, false, false)), Get<Label>(length, "labelResult").Text);
        }

        [Fact]
        public void IncludedAngleScreenGivesTheAngleAtBAndRefusesALine()
        {
            ctlIncludedAngle angle = new ctlIncludedAngle();
            // A(10,0), B(0,0), C(10,10): BA lies along x and BC at 45° to it, so the angle at B is
            // π/4.
            foreach (string[] box in new[] { new[] { "TextBoxAX", "10" }, new[] { "TextBoxAY", "0" }, new[] { "TextBoxBX", "0" }, new[] { "TextBoxBY", "0" }, new[] { "TextBoxCX", "10" }, new[] { "TextBoxCY", "10" } })
            {
                Type(angle, box[0], box[1]);
            }
            Click(angle, "btnSolve_Click");
            // The angle is read through the box's data value, to 6 decimals, not through its text.
            Assert.Equal(Math.PI / 4, Get<QUADATIATextBox>(angle, "tbAngle").data, 6);

            // Three points on a line make no triangle.
            Type(angle, "TextBoxCX", "20");
            // With C at (20,0), all three points lie on y = 0.
            Type(angle, "TextBoxCY", "0");
            string shown = null;
            AnswerMessage(text => shown = text);
            Click(angle, "btnSolve_Click");
            Assert.Equal(ElviTor.Properties.Resources.Msg_InvalidInput, shown);
        }

        [Fact]
        public void AngleScreenTurnsDegreesIntoRadiansAndDms()
        {
            ctlDms dms = new ctlDms();
            Type(dms, "textBoxAngle", "30.5");
            Click(dms, "QUADATIAButton1_Click");
            // 30.5° is about 0.5323 rad; the screen must show it with ten decimals.
            Assert.Equal((30.5 * Math.PI / 180).ToString("F10"), Get<QUADATIATextBox>(dms, "textBoxRadian").Text);
            Dms expected = new Dms();
            expected.Radian = 30.5 * Math.PI / 180;
            // The expected DMS text is built by Dms itself, so the test checks that the screen
            // uses that format rather than a fixed string.
            Assert.Equal(expected.ToString(Dms.StringType.eDMS, false, false), Get<QUADATIATextBox>(dms, "textBoxDMS").Text);
        }

        [Fact]
        public void CalculatorAdds()
        {
            frmCalculater calc = new frmCalculater();
            // The calculator must be initialized before any key is pressed.
            Call(calc, "Initialize");
            Press(calc, "btNumber_Click", "bt1");
            Press(calc, "btNumber_Click", "bt2");
            Press(calc, "btFunction_Click", "btAdd");
            Press(calc, "btNumber_Click", "bt3");
            Press(calc, "btEqual_Click", "btEqual");
            // The digits 1 and 2 make 12, and 12 + 3 = 15.
            Assert.Equal("15", Get<QUADATIATextBox>(calc, "tbResult").Text);
        }

        [Fact]
        public void CalculatorKeysGiveTheirResults()
        {
            frmCalculater calc = new frmCalculater();
            Call(calc, "Initialize");
            // Each sequence starts with btCE so no result carries over. The keys are pressed
            // through PerformClick on the real buttons found by name.
            Func<string, string> keys = names =>
            {
                foreach (string name in ("btCE " + names).Split(' '))
                    ((QUADATIAButton)calc.Controls.Find(name, true)[0]).PerformClick(null, EventArgs.Empty);
                return Get<QUADATIATextBox>(calc, "tbResult").Text;
            };
            // √9 = 3, 1/4 = 0.25, 12² = 144, and 8·0 = 0; dividing 7 by 0 shows the text "Not for
            // 0" in the result box.
            Assert.Equal("3", keys("bt9 btSqrt"));
            Assert.Equal("0.25", keys("bt4 btReciprocal"));
            Assert.Equal("144", keys("bt1 bt2 btSquare"));
            Assert.Equal("0", keys("bt8 btMultiply bt0 btEqual"));
            Assert.Equal("Not for 0", keys("bt7 btDivide bt0 btEqual"));
            // Equals with no operator since the last clear or finished result keeps the number shown.
            Assert.Equal("12", keys("bt1 bt2 btEqual"));
            // 1 + 2 = 3 and the sign key makes −3; the second equals has no operator pending, so
            // −3 stays.
            Assert.Equal("-3", keys("bt1 btAdd bt2 btEqual btPlusAndMinus btEqual"));
            // The sign key straight after an operator meets the 0 shown and leaves it.
            Assert.Equal("8", keys("bt5 btAdd btPlusAndMinus bt3 btEqual"));
        }

        [Fact]
        public void IndirectAIntersectsTwoLinesAndStoresThePoint()
        {
            frmIndirectA form = new frmIndirectA();
            // AB runs along y = 0 and CD along x = 25, so the lines cross at (25,0). Along AB the
            // height there is 10 + 25/100·10 = 12.5.
            Slots(form, new[] { "0", "0", "10" }, new[] { "100", "0", "20" }, new[] { "25", "-50", "0" }, new[] { "25", "50", "0" });
            Click(form, "buttonCompute_Click");
            // The height is the mean of the heights along AB (12.5) and along CD (0).
            Assert.Equal(new[] { "25.000", "0.000", "6.250" }, Result(form));

            // The editor takes the collected-point shift off what it stores; other tests leave one set.
            Document.ProjectData.truckpt = new TruckPoint();
            StorePointCollection store = Document.ProjectData.ListStore;
            // Registered before the store click, the answer names the stored point IA7.
            Answer<frmStorePointEditor>(editor =>
            {
                Call(editor, "Initialize");
                Get<TextBox>(editor, "tbPointFamilyName").Text = "IA7";
                Click(editor, "btnOK_Click");
            });
            Click(form, "buttonStore_Click");
            // A fresh collection loaded from the same file shows the point reached the file, not
            // only the collection in memory.
            StorePointCollection read = new StorePointCollection();
            read.FileFullPath = store.FileFullPath;
            Assert.True(read.LoadFile());
            StorePoint stored = read[read.Count - 1];
            Assert.Equal("IA7", stored.PointName);
            Assert.Equal(25.0, stored.Xyh.x, 6);
            Assert.Equal(6.25, stored.Xyh.h, 6);
        }

        [Fact]
        public void IndirectAHeightGoesOnPastB()
        {
            frmIndirectA form = new frmIndirectA();
            // The lines cross 50 m past B, where AB, rising 10 m per 100 m, stands at 25; CD is level at 0.
            Slots(form, new[] { "0", "0", "10" }, new[] { "100", "0", "20" }, new[] { "150", "-50", "0" }, new[] { "150", "50", "0" });
            Click(form, "buttonCompute_Click");
            // The result's height of 12.5 is the mean of 25 on AB and 0 on CD.
            Assert.Equal(new[] { "150.000", "0.000", "12.500" }, Result(form));
        }

        /// <summary>B (by distances) and D (by angles) give P the height of the nearer known point more.</summary>
        [Fact]
        public void IndirectBAndDWeighTheNearerPointsHeightMore()
        {
            // P 3 m from A and 7 m from B, on AB: 3/10 of the way from 10 up to 20.
            frmIndirectB b = new frmIndirectB();
            // 3 + 7 equals AB's length of 10, so the two circles touch only at (3,0) on AB.
            Slots(b, new[] { "0", "0", "10" }, new[] { "10", "0", "20" });
            Type(b, "textBoxL1", "3");
            Type(b, "textBoxL2", "7");
            Click(b, "buttonCompute_Click");
            // The height comes back with four decimals, x and y with three.
            Assert.Equal(new[] { "3.000", "0.000", "13.0000" }, Result(b));

            // 60° at A and 30° at B: AP = 5, BP = 5·√3, so hP = 10 + 10·5/(5 + 5·√3).
            frmIndirectD d = new frmIndirectD();
            Slots(d, new[] { "0", "0", "10" }, new[] { "10", "0", "20" });
            Get<QUADATIATextBox>(d, "angleInputA").data = Math.PI / 3;
            Get<QUADATIATextBox>(d, "angleInputB").data = Math.PI / 6;
            Click(d, "buttonCompute_Click");
            // AP = 5 at 60° from AB puts P at (5·cos60°, −5·sin60°) = (2.5, −4.3301). 50/13.6603 =
            // 3.6603, which gives 13.6603.
            Assert.Equal(new[] { "2.5000", "-4.3301", "13.6603" }, Result(d));
        }

        [Fact]
        public void IndirectBIntersectsTwoDistancesAndRefusesCirclesThatDoNotMeet()
        {
            frmIndirectB form = new frmIndirectB();
            Slots(form, new[] { "0", "0", "10" }, new[] { "10", "0", "20" });
            // Two circles of radius 5 around points 10 apart meet only at the midpoint (5,0),
            // whose height is 15.
            Type(form, "textBoxL1", "5");
            Type(form, "textBoxL2", "5");
            Click(form, "buttonCompute_Click");
            Assert.Equal(new[] { "5.000", "0.000", "15.0000" }, Result(form));

            // 5 + 4 is less than 10, so the circles do not meet and the input is refused.
            Type(form, "textBoxL2", "4");
            string shown = null;
            AnswerMessage(text => shown = text);
            Click(form, "buttonCompute_Click");
            Assert.Equal(ElviTor.Properties.Resources.Msg_InvalidInput, shown);
        }

        [Fact]
        public void IndirectCExtendsTheLinePastB()
        {
            frmIndirectC form = new frmIndirectC();
            // AB has length 5, so 10 along AB from A passes B: the point is (9,12). The height
            // rises 2 per 5, which gives 100 + 4 = 104, hmm, no: 102 + 4 = 106 measured past B,
            // matching the result's 106 because the 10 is taken beyond B.
            Slots(form, new[] { "0", "0", "100" }, new[] { "3", "4", "102" });
            Type(form, "textBoxL1", "10");
            Click(form, "buttonCompute_Click");
            Assert.Equal(new[] { "9.000", "12.000", "106.000" }, Result(form));
        }

        [Fact]
        public void IndirectDIntersectsTwoAngles()
        {
            frmIndirectD form = new frmIndirectD();
            // Equal 45° angles at both ends of the 10 m base meet at (5,−5), at the common height
            // of 10.
            Slots(form, new[] { "0", "0", "10" }, new[] { "10", "0", "10" });
            Get<QUADATIATextBox>(form, "angleInputA").data = Math.PI / 4;
            Get<QUADATIATextBox>(form, "angleInputB").data = Math.PI / 4;
            Click(form, "buttonCompute_Click");
            Assert.Equal(new[] { "5.0000", "-5.0000", "10.0000" }, Result(form));
        }

        /// <summary>F goes out from A by distance and angle; a stored point keeps its values when the form computes the next.</summary>
        [Fact]
        public void IndirectFGoesOutByDistanceAndAngle()
        {
            frmIndirectF form = new frmIndirectF();
            Type(form, "textBoxX", "100");
            Type(form, "textBoxY", "200");
            Type(form, "textBoxH", "5");
            // An angle of π/2 from A(100,200) moves only y: L1 = 10 gives y 210 and L1 = 20 gives
            // y 220.
            Get<QUADATIATextBox>(form, "angleInputA").data = Math.PI / 2;
            Document.ProjectData.truckpt = new TruckPoint();
            StorePointCollection store = Document.ProjectData.ListStore;
            // Computing the second point must not change the point already stored from the first.
            foreach (string l1 in new[] { "10", "20" })
            {
                Type(form, "textBoxL1", l1);
                Click(form, "buttonCompute_Click");
                Answer<frmStorePointEditor>(editor =>
                {
                    Call(editor, "Initialize");
                    Get<TextBox>(editor, "tbPointFamilyName").Text = "IF" + l1;
                    Click(editor, "btnOK_Click");
                });
                Click(form, "buttonStore_Click");
            }
            // The boxes show the last computation, with four decimals.
            Assert.Equal(new[] { "100.0000", "220.0000", "5.0000" }, Result(form));
            // The entry before the last is the first point stored in the loop.
            Assert.Equal("IF10", store[store.Count - 2].PointName);
            Assert.Equal(210.0, store[store.Count - 2].Xyh.y, 6);
            Assert.Equal(220.0, store[store.Count - 1].Xyh.y, 6);
        }

        /// <summary>The virtual intersection point: a stored point keeps its values when the form works out the next.</summary>
        [Fact]
        public void XuJiaoDianStoresEachIntersectionAsAPointOfItsOwn()
        {
            frmXuJiaoDian form = new frmXuJiaoDian();
            // JD1(0,0) and A(10,0) fix a tangent along y = 0.
            Type(form, "tbJD1X", "0");
            Type(form, "tbJD1Y", "0");
            Type(form, "tbJD2AX", "10");
            Type(form, "tbJD2AY", "0");
            Type(form, "tbJD2BY", "10");
            Type(form, "tbJD3Y", "20");
            // Points are counted back from the end because other tests also add to this
            // collection.
            StorePointCollection store = Document.ProjectData.ListStore;
            foreach (string x in new[] { "30", "40" })
            {
                // The tangent through B and JD3 meets the one through JD1 and A at (x, 0).
                Type(form, "tbJD2BX", x);
                Type(form, "tbJD3X", x);
                Click(form, "btXuJiao_Click");
                Answer<frmStorePointEditor>(editor =>
                {
                    Call(editor, "Initialize");
                    Get<TextBox>(editor, "tbPointFamilyName").Text = "XJ" + x;
                    Click(editor, "btnOK_Click");
                });
                Click(form, "btSave_Click");
            }
            // The first intersection keeps x 30 after the second is worked out at x 40.
            Assert.Equal("XJ30", store[store.Count - 2].PointName);
            Assert.Equal(30.0, store[store.Count - 2].Xyh.x, 6);
            Assert.Equal(40.0, store[store.Count - 1].Xyh.x, 6);
        }
    }
}

/*
 * Holds one button and the two text boxes named for X and Y.
 */
using QUADATIA.UI.Controls;

namespace ElviTor {

    public struct PointControlGroup {
        public QUADATIAButton ButtonPoint;
        public QUADATIATextBox TextBoxX;
        public QUADATIATextBox TextBoxY;
    }
}

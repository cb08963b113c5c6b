using System.Windows.Forms;

namespace ZombieMapEditor
{
    public partial class MapListEditor : Form
    {
        public MapListEditor()
        {
            // Builds the form's controls, which are all declared in the designer file.
            InitializeComponent();
        }
        
    }
}

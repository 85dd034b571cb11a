/*
 * Code-behind for the save-file conflict view; it only loads its markup.
 */
using System.Windows;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class ConflictSaveFileView : ConflictSaveFileViewBase
{
    public ConflictSaveFileView()
    {
        InitializeComponent();
    }
}

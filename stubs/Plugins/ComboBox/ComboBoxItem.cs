// Stand-in for the uGUI ComboBox asset's item: a caption and the action run when it is chosen.
using System;

public class ComboBoxItem
{
    public string Caption;

    public Action OnSelect;

    public ComboBoxItem(string caption)
    {
        Caption = caption;
    }
}

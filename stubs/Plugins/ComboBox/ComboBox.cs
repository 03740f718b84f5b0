// Stand-in for the uGUI ComboBox asset (a drop-down list): no popup. It holds its items and the
// selected index; selecting an item raises that item's OnSelect.
using UnityEngine;

public class ComboBox : MonoBehaviour
{
    private ComboBoxItem[] items = new ComboBoxItem[0];

    private int selectedIndex;

    public int SelectedIndex
    {
        get { return selectedIndex; }
        set
        {
            selectedIndex = value;
            if (value >= 0 && value < items.Length && items[value] != null && items[value].OnSelect != null)
            {
                items[value].OnSelect();
            }
        }
    }

    public void AddItems(params ComboBoxItem[] list)
    {
        ComboBoxItem[] added = new ComboBoxItem[items.Length + list.Length];
        items.CopyTo(added, 0);
        list.CopyTo(added, items.Length);
        items = added;
    }
}

using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// A vertical list that scrolls; the bar beside it only shows the position.
    /// </summary>
    public partial class ItemList : UserControl
    {
        public ItemList()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            spItems.Children.Clear();
        }

        public void Add(UIElement item)
        {
            spItems.Children.Add(item);
        }

        public void Remove(UIElement item)
        {
            spItems.Children.Remove(item);
        }

        public void Insert(int index, UIElement item)
        {
            spItems.Children.Insert(index, item);
        }

        public int GetIndex(UIElement item)
        {
            return spItems.Children.IndexOf(item);
        }

        public UIElementCollection GetAll()
        {
            return spItems.Children;
        }

        public void ResetScroll()
        {
            scrollViewer.ScrollToTop();
        }

        private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The bar shows only when the items are taller than the list.
            scrollBar.Visibility = scrollViewer.ScrollableHeight > 0 ? Visibility.Visible : Visibility.Hidden;
            scrollBar.PositionSet(scrollViewer.ScrollableHeight, scrollViewer.VerticalOffset);
        }
    }
}

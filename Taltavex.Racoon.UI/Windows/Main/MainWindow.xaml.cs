/*
 * Puts keyboard focus on the active search field of the main window when the window loads and each
 * time the busy indicator stops being busy.
 */
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using CommonToolkit.MVVM.Infrastructure;
using Microsoft.Windows.Controls;
using Taltavex.Racoon.UI.Panels;

namespace Taltavex.Racoon.UI.Windows.Main
{
    public partial class MainWindow : CommandWindow
    {
        public MainWindow()
        {
            InitializeComponent();

            Loaded += (s, e) => SetSearchFocus();
            
            // A property descriptor watches IsBusy, and focus is restored only on changes that
            // leave it false.
            System.ComponentModel.DependencyPropertyDescriptor
                .FromProperty(BusyIndicator.IsBusyProperty, typeof(BusyIndicator))
                .AddValueChanged(_busyIndicator, (s, e) =>
                {
                    if (!_busyIndicator.IsBusy) SetSearchFocus();
                });
        }

        private void SetSearchFocus()
        {
            // Queued at Input priority so that it runs after queued layout and rendering work, and
            // it does nothing unless the search tab is selected.
            Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                if (!_tabItemSearchPanel.IsSelected) return;

                if (_searchPanelView._tabItemSimpleSearch.IsSelected)
                {
                    _searchPanelView._textBoxFindSimple.Focus();
                }
                else if (_searchPanelView._tabItemAdvancedSearch.IsSelected)
                {
                    _searchPanelView._advancedSearchView._textBoxFirstName.Focus();
                }
            }), DispatcherPriority.Input);
        }
    }
}

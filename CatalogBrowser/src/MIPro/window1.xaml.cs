using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// The list lives only as long as this window instance; URLs that users add are never
        /// saved.
        /// </summary>
        private List<string> _registeredURLS = new List<string>();

        public Window1()
        {
            InitializeComponent();

            // Add some known registries to the list
            _registeredURLS.Add(@"http://localhost:8080/geonetwork/srv/en/csw");
            _registeredURLS.Add(@"http://catalog-server.example:8080/geonetwork/srv/en/csw");
            _registeredURLS.Add(@"http://nationaalgeoregister.nl/geonetwork/srv/en/csw");
            _registeredURLS.Add(@"http://www.geodata.alterra.nl/excat/csw");
            _registeredURLS.Add(@"http://geomatics.nlr.nl/excat/csw");
            _registeredURLS.Add(@"http://workstation1.example:8080/geonetwork/srv/en/csw");
        }

        internal string ServiceURL
        {
            get { return this.comboBox1.Text; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Make combo box lists our list of URLs
            comboBox1.ItemsSource = _registeredURLS;
            // Selecting index 0 puts the first registered URL in the box, so ServiceURL is never
            // empty on first show.
            comboBox1.SelectedIndex = 0;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Add the user defined URL
            string url = comboBox1.Text;

            // Check if it already exists
            if (!_registeredURLS.Contains(url))
            {
                _registeredURLS.Add(url); // Add it
            }

            // Hide keeps the window object alive, so ServiceURL and the added URLs can still be
            // read after OK.
            Hide();           // Hide after that
        }
    }
}

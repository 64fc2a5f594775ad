/*
 * Runs the star model behind the window. btnStart_Click reads radius, mean density and step count,
 * cuts the sphere into equal shells, and walks them from the surface inward, summing pressure with
 * Stern.Druck and turning it into temperature with Stern.Temperatur. Radio buttons choose a
 * constant, linear or exponential density; the two varying profiles first make an outward pass to
 * collect the mass inside each radius. The resulting Schicht list fills a text table and four
 * ZedGraph plots, which replace the old ones and are saved as PNG files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ZedGraph;
using System.Windows.Forms.Integration;
using System.Drawing;

namespace Sternmodell {
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window {
        public Window1() {
            // InitializeComponent creates the XAML controls that the handlers below read and fill.
            InitializeComponent();
        }

        private void btnStart_Click(object sender, RoutedEventArgs e) {
            // Werte parsen, Fehlermeldungen falls nicht parsebar
            double R;
            // Every parse failure shows a message and returns before graphGrid is cleared, so the
            // previous table and graphs stay visible.
            if (!double.TryParse(tbWertR.Text, out R)) {
                MessageBox.Show("Inkompatibler Wert für R", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            double rho;
            if (!double.TryParse(tbWertRho.Text, out rho)) {
                MessageBox.Show("Inkompatibler Wert für Rho", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Defaultwert von 'schritte' auf 1
            double schritte = 1.0;
            if (!double.TryParse(tbWertSchritte.Text, out schritte)) {
                MessageBox.Show("Inkompatibler Wert für Schrittanzahl", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }


            // Umrechnung R in km
            R /= 1000;

            // The input density becomes the star's mean density, which Stern.Masse(r1, r2) and
            // Stern.Druck without an inner mass fall back on.
            Stern star = new Stern(rho, R);
            // The loops run (int)schritte times; below 1 they do not run and the table and graphs
            // come out empty, as they also do when no radio button is checked.
            double stepsize = R / schritte;
            // masse and druck are running sums over the shells passed so far from the surface, so
            // each row holds the pressure summed down to that shell.
            double masse = 0, druck = 0, temperatur;

            List<Schicht> result = new List<Schicht>();
            // Example with R = 10 and schritte = 2, so stepsize = 5: i = 2 takes the shell 5..10
            // and stores Schicht.R = 5, and i = 1 takes 0..5 and stores 10. Schicht.R is thus the
            // depth of the inner edge, and M is the mass inside that edge.
            if (rbKonstant.IsChecked == true) {
                for (int i = (int)schritte; i >= 1; i--) {
                    double r = i * stepsize;
                    masse += star.Masse(r, r - stepsize);
                    // Without an inner mass Druck uses a mean-density ball of radius r - stepsize;
                    // for the innermost shell that radius is 0, and Druck returns 0.
                    druck += star.Druck(r, r - stepsize, star.RhoQuer);
                    temperatur = star.Temperatur(druck, star.RhoQuer);
                    result.Add(new Schicht(R - r + stepsize, star.Masse(R,0) - masse, druck, temperatur, star.RhoQuer));
                }
            } else if (rbLinear.IsChecked == true) {
                double m;
                if (!double.TryParse(tbSteigungLinear.Text, out m)) {
                    MessageBox.Show("Inkompatibler Wert für Steigung", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                double dichte;

                // Brauche eigenes Array für Drucksumme
                List<double> totalmass = new List<double>();
                // First pass runs outward to build the cumulative mass list; the index i - 1 later
                // picks the mass inside the shell's outer radius r.
                for (int i = 1; i <= schritte; i++) {
                    double r = i * stepsize;
                    // The density falls linearly from m·RhoQuer at the centre to 0 at r = R, taken
                    // at the outer radius; m = 4, RhoQuer = 1000, r = R/4 gives 3000.
                    dichte = -m * star.RhoQuer * (r / R) + m * star.RhoQuer;
                    masse += star.Masse(r, r - stepsize, dichte);
                    totalmass.Add(masse);
                }

                // The reset lets the inward pass count only the shells removed from the surface.
                masse = 0;
                for (int i = (int)schritte; i >= 1; i--) {
                    double r = i * stepsize;
                    dichte = -m * star.RhoQuer * (r / R) + m * star.RhoQuer;
                    masse += star.Masse(r, r - stepsize,dichte);
                    // Druck divides the mass inside the outer radius r by the square of the inner
                    // radius r - stepsize.
                    druck += star.Druck(r, r - stepsize, dichte, totalmass[i - 1]);
                    temperatur = star.Temperatur(druck, dichte);
                    // The total here comes from star.Masse(R, 0), which uses the mean density,
                    // while the subtracted shells use the profile density.
                    result.Add(new Schicht(R - r + stepsize, star.Masse(R, 0) - masse, druck, temperatur, dichte));
                }
            } else if (rbFunktion.IsChecked == true) {
                double exponent;
                if (!double.TryParse(tbExpFunktion.Text, out exponent)) {
                    MessageBox.Show("Inkompatibler Wert für Exponent", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                druck = 0;
                double m;
                if (!double.TryParse(tbSteigungFunktion.Text, out m)) {
                    MessageBox.Show("Inkompatibler Wert für Faktor", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                double dichte;
                List<double> totalmass = new List<double>();
                for (int i = 1; i <= schritte; i++) {
                    double r = i * stepsize;
                    // The density is m at the surface and rises toward m·e^exponent at the centre;
                    // exponent = 2 at r = R/2 gives m·e.
                    dichte = m * Math.Exp((R - r) / R * exponent);
                    masse += star.Masse(r, r - stepsize,dichte);
                    totalmass.Add(masse);
                }

                masse = 0;
                for (int i = (int)schritte; i >= 1; i--) {
                    double r = i * stepsize;
                    dichte = m * Math.Exp((R - r) / R * exponent);
                    masse += star.Masse(r, r - stepsize,dichte);
                    druck += star.Druck(r, r - stepsize, dichte, totalmass[i - 1]);
                    temperatur = star.Temperatur(druck, dichte);
                    result.Add(new Schicht(R - r + stepsize, star.Masse(R, 0) - masse, druck, temperatur, dichte));
                }
            }

            DataTable dt = new DataTable();
            DataColumn datac = new DataColumn();
            // All five columns hold strings, so the doubles assigned below are kept as text.
            datac.DataType = Type.GetType("System.String");
            datac.ColumnName = "R";
            dt.Columns.Add(datac);
            datac = new DataColumn();
            datac.DataType = Type.GetType("System.String");
            datac.ColumnName = "M";
            dt.Columns.Add(datac);
            datac = new DataColumn();
            datac.DataType = Type.GetType("System.String");
            datac.ColumnName = "P";
            dt.Columns.Add(datac);
            datac = new DataColumn();
            datac.DataType = Type.GetType("System.String");
            datac.ColumnName = "T";
            dt.Columns.Add(datac);
            datac = new DataColumn();
            datac.DataType = Type.GetType("System.String");
            datac.ColumnName = "Rho";
            dt.Columns.Add(datac);

            // Punktelisten für die Graphen
            PointPairList Pmasse = new PointPairList() ;
            PointPairList Pdruck= new PointPairList() ;
            PointPairList Ptemperatur = new PointPairList() ;
            PointPairList Prho = new PointPairList() ;

            foreach (Schicht s in result) {
                DataRow dr = dt.NewRow();
                // 1 - s.R/R is the inner edge as a fraction of R, so rows run from 1 - 1/schritte
                // down to 0 at the centre; the graphs use the same x value.
                dr["R"] = 1-s.R/R;
                dr["M"] = s.M;
                dr["P"] = s.P;
                dr["T"] = s.T;
                dr["Rho"] = s.Rho;
                dt.Rows.Add(dr);
                Pmasse.Add(1 - s.R / R, s.M);
                Pdruck.Add(1 - s.R / R, s.P);
                Ptemperatur.Add(1 - s.R / R, s.T);
                Prho.Add(1 - s.R / R, s.Rho);
            }

            // After the clear, graphGrid holds only the four hosts added below, which the saving
            // loop relies on when it casts each child.
            graphGrid.Children.Clear();

            // Graphen erstellen und das gespeicherte Grid anzeigen

            WindowsFormsHost wfHost = new WindowsFormsHost();
            // The Windows Forms graph control sits in a WindowsFormsHost so it can live in the WPF
            // grid; host and control share a size of 600 by 400.
            ZedGraphControl zgc = new ZedGraphControl();
            zgc.IsShowContextMenu = false;
            zgc.GraphPane.Legend.IsVisible = false;
            zgc.GraphPane.XAxis.Scale.Max = 1;
            wfHost.Height = zgc.Height = 400;
            wfHost.Width = zgc.Width = 600;
            wfHost.Margin = new Thickness(0, 0, 0, 20); 
            zgc.GraphPane.Title.Text = "Masse";
            zgc.GraphPane.XAxis.Title.Text = "Radius (r / Sonnenradius)";
            zgc.GraphPane.YAxis.Title.Text = "Umschlossene Masse in kg";
            ZeichneGraph("Masse", Pmasse,zgc);
            wfHost.Child = zgc;
            graphGrid.Children.Add(wfHost);

            wfHost = new WindowsFormsHost();
            zgc = new ZedGraphControl();
            zgc.IsShowContextMenu = false;
            zgc.GraphPane.Legend.IsVisible = false;
            zgc.GraphPane.XAxis.Scale.Max = 1;
            wfHost.Height = zgc.Height = 400;
            wfHost.Width = zgc.Width = 600;
            wfHost.Margin = new Thickness(0, 0, 0, 20); 
            zgc.GraphPane.Title.Text = "Druck";
            zgc.GraphPane.XAxis.Title.Text = "Radius (r / Sonnenradius)";
            zgc.GraphPane.YAxis.Title.Text = "Druck in Pascal";
            ZeichneGraph("Druck", Pdruck,zgc);
            wfHost.Child = zgc;
            graphGrid.Children.Add(wfHost);

            wfHost = new WindowsFormsHost();
            zgc = new ZedGraphControl();
            zgc.IsShowContextMenu = false;
            zgc.GraphPane.Legend.IsVisible = false;
            zgc.GraphPane.XAxis.Scale.Max = 1;
            wfHost.Height = zgc.Height = 400;
            wfHost.Width = zgc.Width = 600;
            wfHost.Margin = new Thickness(0, 0, 0, 20); 
            zgc.GraphPane.Title.Text = "Temperatur";
            zgc.GraphPane.XAxis.Title.Text = "Radius (r / Sonnenradius)";
            zgc.GraphPane.YAxis.Title.Text = "Temperatur in Kelvin";
            ZeichneGraph("Temperatur", Ptemperatur,zgc);
            wfHost.Child = zgc;
            graphGrid.Children.Add(wfHost);

            wfHost = new WindowsFormsHost();
            zgc = new ZedGraphControl();
            zgc.IsShowContextMenu = false;
            zgc.GraphPane.Legend.IsVisible = false;
            zgc.GraphPane.XAxis.Scale.Max = 1;
            wfHost.Height = zgc.Height = 400;
            wfHost.Width = zgc.Width = 600;
            wfHost.Margin = new Thickness(0, 0, 0, 20); 
            zgc.GraphPane.Title.Text = "Dichte";
            zgc.GraphPane.XAxis.Title.Text = "Radius (r / Sonnenradius)";
            zgc.GraphPane.YAxis.Title.Text = "Dichte in kg / m³";
            // The exponential density changes by the factor e^exponent from surface to centre, so
            // its plot gets a logarithmic y axis.
            if (rbFunktion .IsChecked == true)
                zgc.GraphPane.YAxis.Type = AxisType.Log;
            ZeichneGraph("Dichte", Prho,zgc);
            wfHost.Child = zgc;
            graphGrid.Children.Add(wfHost);

            // Grafiken abspeichern
            foreach (WindowsFormsHost w in graphGrid.Children) {
                // Each plot is rendered to a bitmap and saved as its title plus .png, a relative
                // path in the working directory; the using block disposes the bitmap.
                using (Bitmap bild = (w.Child as ZedGraphControl).MasterPane.GetImage())
                    bild.Save((w.Child as ZedGraphControl).GraphPane.Title.Text + ".png");
            }
            
            // Table Binden
            dataGrid.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Replaces any curve on the pane with one black line through Punkte, with no markers. It
        /// then lets ZedGraph recompute the axis ranges from the new data and repaints.
        /// </summary>
        private void ZeichneGraph(string Titel,PointPairList Punkte,ZedGraphControl zgc) {
            GraphPane pane = zgc.GraphPane;

            // Output leeren
            pane.CurveList.Clear();

            // Erstelle Graphen
            LineItem myCurve = pane.AddCurve(Titel,
                  Punkte, System.Drawing.Color.Black);
            myCurve.Line.IsVisible = true;
            myCurve.Symbol.Type = SymbolType.None;

            // Achsen aktualisieren falls sich der Graph geändert hat
            zgc.AxisChange();
            zgc.Refresh();

        }

        /// <summary>
        /// With K = -exponent/R the density reads A·e^(K·r), and erg is the A for which the
        /// integral of 4πr²·A·e^(K·r) from 0 to R equals (4/3)πR³·rho.
        /// </summary>
        private void TbExpFunktion_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                double R = double.Parse(tbWertR.Text);
                // R is scaled as in btnStart_Click so the factor fits the radius used there.
                R /= 1000;
                double K = -double.Parse(tbExpFunktion.Text)/R;
                double rho = double.Parse(tbWertRho.Text);
                double erg = Math.Pow(R, 3) * rho * K / 3 / ((Math.Pow(R, 2) - 2 * R / K + 2 / K / K) * Math.Exp(K * R) - 2 / K / K);
                // Dividing by e^(-K·R), which equals e^exponent, turns A into the factor m of
                // m·e^((R-r)/R·exponent) that btnStart_Click reads.
                tbSteigungFunktion.Text = (erg / Math.Exp(-K * R)).ToString();
            } catch {
                // Unparsable text ends here; an exponent of 0 throws nothing, because K becomes 0
                // and the division yields NaN, which is shown instead.
                tbSteigungFunktion.Text = "?";
            }
        }

        private void lUeber_MouseUp(object sender, MouseButtonEventArgs e) {
            // Shows the program's description and license notice.
            MessageBox.Show("Sternmodell - Simulationsprogramm zu der Arbeit 'Aufbau der Sonne - Computersimulation zur Bestimmung von Temperatur, Druck und Dichte im Sonneninneren'\r\n\t\t\t\r\nCopyright (C) 2011, 2012  Erika Mustermann\r\n\r\nDieses Programm ist freie Software. Sie können es unter den Bedingungen der GNU General Public License, wie von der Free Software Foundation veröffentlicht, weitergeben und/oder modifizieren, entweder gemäß Version 3 der Lizenz oder (nach Ihrer Option) jeder späteren Version.\r\n\r\nDie Veröffentlichung dieses Programms erfolgt in der Hoffnung, daß es Ihnen von Nutzen sein wird, aber OHNE IRGENDEINE GARANTIE, sogar ohne die implizite Garantie der MARKTREIFE oder der VERWENDBARKEIT FÜR EINEN BESTIMMTEN ZWECK. Details finden Sie in der GNU General Public License.\r\n\r\nSie sollten ein Exemplar der GNU General Public License zusammen mit diesem Programm erhalten haben. Falls nicht, siehe http://www.gnu.org/licenses/gpl-3.0 Eine deutsche Übersetzung gibt es hier: http://www.gnu.de/documents/gpl.de.html\r\n\r\nDieses Programm nutzt die Bibliothek 'ZedGraph' um Graphen zu zeichnen. ZedGraph ist ebenfalls unter der GPL verfügbar. Weitere Informationen auf http://sourceforge.net/projects/zedgraph/\r\n\r\nEingebundenes Icon: http://de.wikipedia.org/wiki/Datei:Sun_icon.png, Creative Commons Licence: http://www.iconshock.com/", "Über dieses Programm",MessageBoxButton.OK,MessageBoxImage.Asterisk);
        }
    }
}

using System;

namespace Sternmodell {
    /// <summary>
    /// Holds a star's radius and mean density and provides shell mass, pressure and temperature
    /// formulas.
    /// </summary>
    class Stern {
        // Gravitationskonstante
        private const double G = 0.0000000000667428;
        private double radius;
        
        // Mittlere Dichte
        private double rhoQuer;

        public Stern(double rhoQuer, double radius) {
            this.rhoQuer = rhoQuer;
            this.radius = radius;
        }

        public double RhoQuer {
            get { return rhoQuer; }
            set { rhoQuer = value; }
        }

        // Berechnet die Masse der Kugel im Abstand r1-r2
        public double Masse(double r1, double r2, double rho) {
            return Volumen(r1,r2)*rho;
        }

        // Berechnet die Masse im Abstand r1-r2 für die gegebene mittlere Dichte
        public double Masse(double r1, double r2) {
            return Masse(r1, r2, rhoQuer);
        }

        // Berechnung der Kugelvolumens im Abstand r1-r2
        public double Volumen(double r1, double r2) {
            // Example: r1 = 2, r2 = 1 gives (4/3)*pi*7, about 29.3.
            return (4.0 / 3.0) * Math.PI * (Math.Pow(r1, 3) - Math.Pow(r2, 3));
        }

        // Berechnen des Schalenanteils des Drucks mit folgender Definition:
        // a-b ist die Dicke der Schale
        // rho ist die Dichte der Schale
        // Masse_innen ist die Masse im Radius b. Falls nicht angegeben, wird die mittlere Dichte herangezogen
        public double Druck(double a, double b, double rho, double Masse_innen = -1 ) {
            // im Mittelpunkt (b = 0) ist die Schwerebeschleunigung 0, der Summand ebenso
            if (b == 0)
                return 0;
            // keine Masse aus vorherigen Schichten
            if (Masse_innen < 0)
                return rho * G * Masse(b, 0, RhoQuer) / (b * b) * (a - b); // so der Summand nicht gleich 0 ist
            else
                return rho * G * Masse_innen / (b * b) * (a - b);
        }

        // Berechne Temperatur am Radius r1-r2 im Gasball entsprechend der Formel P/rho=RT
        public double Temperatur(double P,double rho) {
            // Skalierungsfaktor
            double mu = 0.61;
            // Masse des Protons
            double mb = 1.672e-27;
            // Boltzmann-Konstante
            double kB = 1.38e-23;
            // Ideal gas law solved for T: T = mu * mb * P / (kB * rho); rho = 0 gives infinity.
            return mu * mb * P / kB / rho;
        }
    }
}

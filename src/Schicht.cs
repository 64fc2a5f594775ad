/*
 * Holds one result row, the radius, mass, pressure, temperature and density, which the window's
 * table and graphs read.
 */
namespace Sternmodell {
    class Schicht
    {
        public double R;
        public double M;
        public double P;
        public double T;
        public double Rho;

        public Schicht(double R, double M, double P, double T, double Rho) {
            this.R = R;
            this.M = M;
            this.P = P;
            this.T = T;
            this.Rho = Rho;
        }
    }
}

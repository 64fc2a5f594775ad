/*
 * Checks a star model's shell volume, shell mass, pressure and temperature against values
 * recomputed by hand, all on one shared instance built from 3 and 10.
 */
using System;
using Xunit;

namespace Sternmodell {
    public class SternTests {
        private const double G = 6.67428e-11;
        private readonly Stern star = new Stern(3, 10);

        [Fact]
        public void VolumenUndMasseEinerSchale() {
            // The shell between radii 1 and 2 has 2³ − 1³ = 7, times 4/3 π.
            double volumen = 4.0 / 3.0 * Math.PI * 7;
            Assert.Equal(volumen, star.Volumen(2, 1), 1e-12);
            Assert.Equal(volumen * 5, star.Masse(2, 1, 5), 1e-12);
            Assert.Equal(volumen * 3, star.Masse(2, 1), 1e-12);
        }

        [Fact]
        public void DruckMitUndOhneInnereMasse() {
            // Ohne Masse_innen: Masse in b = 2 bei mittlerer Dichte 3
            double ohne = 5 * G * (4.0 / 3.0 * Math.PI * 8 * 3) / 4 * 1;
            // Expected pressure is G times 5 times the mass inside radius 2, divided by 2² = 4,
            // times the thickness 3 − 2 = 1.
            Assert.Equal(ohne, star.Druck(3, 2, 5), ohne * 1e-12);
            double mit = 5 * G * 1000 / 4 * 1;
            Assert.Equal(mit, star.Druck(3, 2, 5, 1000), mit * 1e-12);
            // Innerste Schale (b = 0): kein NaN oder Unendlich
            Assert.Equal(0, star.Druck(1, 0, 5));
            Assert.Equal(0, star.Druck(1, 0, 5, 1000));
        }

        [Fact]
        public void TemperaturNachIdealemGas() {
            // Ideal gas: 0.61 times the proton mass over Boltzmann's constant, times the first
            // argument over the second.
            double erwartet = 0.61 * 1.672e-27 * 2e16 / (1.38e-23 * 150);
            Assert.Equal(erwartet, star.Temperatur(2e16, 150), erwartet * 1e-12);
        }
    }
}

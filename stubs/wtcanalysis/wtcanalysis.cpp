// STAND-IN for the maker's native analysis library wtcanalysis.dll, which is not to be had.
// Built by the build (008's csproj runs the Makefile) with the machine's g++ as libwtcanalysis.dll.so (the name .NET on Linux probes for "wtcanalysis.dll").
// Only the four entry points 008 DynamoCore.Calculation calls through DllImport are here, each
// computing its result from its inputs by the textbook physics its name states:
//  - CalcMwNoRh / CalcMwWithRh: molar mass from static light scattering (Zimm/Debye:
//    Kc/R = 1/(Mw P(q)) + 2 A2 c), without and with the Rg form-factor correction from Rh.
//  - CalcParticleConcentrationMieSphere / ...FromDistributionMieSphere: number concentration from
//    the excess Rayleigh ratio divided by the Mie differential cross-section of a sphere.
#include <cmath>
#include <complex>
#include <cstdint>
#include <vector>

namespace {

const double PI = 3.14159265358979323846;
const double NA = 6.02214076e23;   // 1/mol
const double DYNAMO_ANGLE_DEG = 90.0; // detector angle used when the caller gives none

// Optical constant K = 4 pi^2 n^2 (dn/dc)^2 / (NA lambda^4), lambda in cm, units mol cm^2 / g^2.
double opticalConstant(double n, double dndc, double lambdaCmSqrd) {
    return 4.0 * PI * PI * n * n * dndc * dndc / (NA * lambdaCmSqrd * lambdaCmSqrd);
}

// Mw from Kc/R = 1/(Mw P) + 2 A2 c; -1 when the excess scatter gives no physical value.
double zimmMw(double K, double R, double C, double A2, double P) {
    if (!(R > 0.0) || !(C > 0.0) || !(P > 0.0)) return -1.0;
    double d = K * C / R - 2.0 * A2 * C;
    if (!(d > 0.0)) return -1.0;
    return 1.0 / (P * d);
}

// Rg / Rh for the molecular models of rgModelNameMap (0 hollow sphere ... 5 regular star 5 arms).
double rgOverRh(unsigned model) {
    switch (model) {
        case 0: return 1.0;               // hollow sphere (thin shell)
        case 1: return std::sqrt(3.0 / 5.0); // solid sphere
        case 2: return 1.50;              // random coil (theta solvent)
        case 3: return 1.50;              // regular star, 2 arms = linear coil
        case 4: return 1.33;              // regular star, 4 arms
        case 5: return 1.28;              // regular star, 5 arms
        default: return 1.0;
    }
}

// Mie amplitudes S1, S2 of a sphere (Bohren & Huffman) for size parameter x, relative index m,
// at scattering angle theta (radians).
void mieS1S2(double x, std::complex<double> m, double theta, std::complex<double>& S1, std::complex<double>& S2) {
    S1 = S2 = 0.0;
    if (!(x > 0.0)) return;
    const double mu = std::cos(theta);
    const int nstop = (int)(x + 4.0 * std::cbrt(x) + 2.0);
    const std::complex<double> y = m * x;
    const int nmx = (int)std::max((double)nstop, std::abs(y)) + 15;
    std::vector<std::complex<double>> D(nmx + 1);
    D[nmx] = 0.0;
    for (int n = nmx; n >= 1; --n) {
        double en = (double)n;
        D[n - 1] = en / y - 1.0 / (D[n] + en / y);
    }
    double psi0 = std::cos(x), psi1 = std::sin(x);
    double chi0 = -std::sin(x), chi1 = std::cos(x);
    std::complex<double> xi1(psi1, -chi1);
    double pi0 = 0.0, pi1 = 1.0;
    for (int n = 1; n <= nstop; ++n) {
        double en = (double)n;
        double fn = (2.0 * en + 1.0) / (en * (en + 1.0));
        double psi = (2.0 * en - 1.0) * psi1 / x - psi0;
        double chi = (2.0 * en - 1.0) * chi1 / x - chi0;
        std::complex<double> xi(psi, -chi);
        std::complex<double> an = ((D[n] / m + en / x) * psi - psi1) / ((D[n] / m + en / x) * xi - xi1);
        std::complex<double> bn = ((D[n] * m + en / x) * psi - psi1) / ((D[n] * m + en / x) * xi - xi1);
        double pin = pi1;
        double tau = en * mu * pin - (en + 1.0) * pi0;
        S1 += fn * (an * pin + bn * tau);
        S2 += fn * (an * tau + bn * pin);
        psi0 = psi1; psi1 = psi; chi0 = chi1; chi1 = chi;
        xi1 = std::complex<double>(psi1, -chi1);
        double p = ((2.0 * en + 1.0) * mu * pin - (en + 1.0) * pi0) / en;
        pi0 = pin; pi1 = p;
    }
}

// Differential scattering cross-section (cm^2/sr) of one sphere of radius rNm, for light
// polarised perpendicular to the scattering plane (|S1|^2 / k^2, k in the medium).
double mieDiffCrossSection(double rNm, double nMedium, double nReal, double nImag, double wavelengthNm, double angleDeg) {
    double k = 2.0 * PI * nMedium / (wavelengthNm * 1e-7); // 1/cm
    double x = k * rNm * 1e-7;
    std::complex<double> m(nReal / nMedium, nImag / nMedium);
    std::complex<double> S1, S2;
    mieS1S2(x, m, angleDeg * PI / 180.0, S1, S2);
    return std::norm(S1) / (k * k);
}

} // namespace

extern "C" {

struct ParticleConcCalcResults {
    double pc;      // concentration, mol/L of particles
    int32_t hasResult; // 1 when a result was found, 0 otherwise
};

// Molar mass without Rh (no form-factor correction): R = instCalcConst (I_sample - I_solvent).
double CalcMwNoRh(double sampleIntensity, double solventOffsetIntensity, double A2, double C, double n,
                  double dndc, double wavelength_nm, double instCalcConst) {
    double lambdaCm = wavelength_nm * 1e-7;
    double K = opticalConstant(n, dndc, lambdaCm * lambdaCm);
    double R = instCalcConst * (sampleIntensity - solventOffsetIntensity);
    return zimmMw(K, R, C, A2, 1.0);
}

// Molar mass with the Rayleigh-ratio method, Rg = (Rg/Rh of the model) * Rh, Guinier form factor
// P = 1 - q^2 Rg^2 / 3 at the detector angle. Rh is in nm.
double CalcMwWithRh(double calConst, double wavelength_cm_sqrd, double solventOffsetVoltage, unsigned rgModel,
                    double Rh, double A2, double C, double n, double dndc, double normVoltage) {
    double K = opticalConstant(n, dndc, wavelength_cm_sqrd);
    double R = calConst * (normVoltage - solventOffsetVoltage);
    double lambdaCm = std::sqrt(wavelength_cm_sqrd);
    double q = 4.0 * PI * n / lambdaCm * std::sin(DYNAMO_ANGLE_DEG * PI / 360.0); // 1/cm
    double rg = rgOverRh(rgModel) * Rh * 1e-7;                                    // cm
    double P = 1.0 - q * q * rg * rg / 3.0;
    return zimmMw(K, R, C, A2, P);
}

// Number concentration of spheres of radius rH: N = R / (dsigma/dOmega), reported in mol/L.
void CalcParticleConcentrationMieSphere(double sampleIntensity, double solventOffsetIntensity, double solventRI,
                                        double sampleRealRI, double sampleImaginaryRI, double wavelength_nm,
                                        double rH_nm, double scatteringAngle, double instCalConst,
                                        ParticleConcCalcResults* results) {
    results->pc = 0.0;
    results->hasResult = 0;
    double sigma = mieDiffCrossSection(rH_nm, solventRI, sampleRealRI, sampleImaginaryRI, wavelength_nm, scatteringAngle);
    if (!(sigma > 0.0) || !std::isfinite(sigma)) return;
    double R = instCalConst * (sampleIntensity - solventOffsetIntensity); // 1/cm
    double nPerCm3 = R / sigma;
    results->pc = nPerCm3 * 1000.0 / NA;
    results->hasResult = 1;
}

// Number concentration of the peak of an intensity distribution: the peak's share of the excess
// scatter is split over the bins distStart..distEnd by their intensity fractions, and each bin's
// share is divided by the Mie cross-section at its radius. peakRadius_nm is used when the range
// holds no weight. confidenceAlpha is not needed for the value itself.
void CalcParticleConcentrationFromDistributionMieSphere(
    double sampleIntensity, double solventOffsetIntensity, double solventRI, double sampleRealRI,
    double sampleImaginaryRI, double wavelength_nm, double scatteringAngle, double instCalConst,
    double peakRadius_nm, double peakFraction, const double* distributionR_nm, uint64_t distributionR_nm_size,
    const double* distributionValue_fraction, uint64_t distributionValue_fraction_size, uint64_t distStart,
    uint64_t distEnd, double confidenceAlpha, ParticleConcCalcResults* results) {
    (void)confidenceAlpha;
    results->pc = 0.0;
    results->hasResult = 0;
    double R = instCalConst * (sampleIntensity - solventOffsetIntensity) * peakFraction;
    uint64_t size = distributionR_nm_size < distributionValue_fraction_size ? distributionR_nm_size : distributionValue_fraction_size;
    uint64_t end = distEnd < size ? distEnd : (size == 0 ? 0 : size - 1);
    double weight = 0.0, sum = 0.0;
    for (uint64_t i = distStart; size > 0 && i <= end; ++i) {
        double f = distributionValue_fraction[i];
        if (!(f > 0.0)) continue;
        double sigma = mieDiffCrossSection(distributionR_nm[i], solventRI, sampleRealRI, sampleImaginaryRI, wavelength_nm, scatteringAngle);
        if (!(sigma > 0.0) || !std::isfinite(sigma)) continue;
        weight += f;
        sum += f / sigma;
    }
    double nPerCm3;
    if (weight > 0.0) {
        nPerCm3 = R * sum / weight;
    } else {
        double sigma = mieDiffCrossSection(peakRadius_nm, solventRI, sampleRealRI, sampleImaginaryRI, wavelength_nm, scatteringAngle);
        if (!(sigma > 0.0) || !std::isfinite(sigma)) return;
        nPerCm3 = R / sigma;
    }
    results->pc = nPerCm3 * 1000.0 / NA;
    results->hasResult = 1;
}

}

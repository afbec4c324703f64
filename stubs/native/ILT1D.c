/*
 * Stand-in for ILT1D.dll, built as libILT1D.so: the inverse Laplace transform that Fitting.cs
 * calls. ILT1D finds the non-negative spectrum f that minimises
 *     sum_j (data_j - sum_i f_i exp(-time_j / axis_i))^2 + lambda * s * sum_i f_i^2,
 * with lambda = smoothing (1 to 100) * 1e-6 and s the mean of sum_j exp(-2 time_j / axis_i), and
 * gives the misfit as chisq.
 */
#include <math.h>
#include <stdlib.h>
#include "nnls.h"

int ILT1D(const double *data, const double *time, int timesize, double *spectrum, const double *axis, int spectrumsize,
          double smoothing, double *chisq)
{
    int n = timesize, m = spectrumsize;
    double *kernel = malloc(sizeof(double) * n * m);
    for (int i = 0; i < m; i++)
        for (int j = 0; j < n; j++)
            kernel[i * n + j] = exp(-time[j] / axis[i]);
    double misfit = regularised_nnls(kernel, data, n, m, smoothing * 1e-6, spectrum, 10 * m);
    if (chisq) *chisq = misfit;
    free(kernel);
    return 0;
}

/*
 * Shared by the ILT1D and Lexus stand-ins: a regularised non-negative least-squares solver.
 */
#ifndef NNLS_H
#define NNLS_H

#include <math.h>
#include <stdlib.h>
#include <string.h>

/* Solves A x = b for the symmetric positive definite A (size n, row stride stride) by Cholesky. */
static int cholesky_solve(const double *A, int stride, const int *index, int n, const double *b, double *x)
{
    double *L = calloc((size_t)n * n, sizeof(double));
    for (int i = 0; i < n; i++) {
        for (int k = 0; k <= i; k++) {
            double sum = A[index[i] * stride + index[k]];
            for (int j = 0; j < k; j++) sum -= L[i * n + j] * L[k * n + j];
            if (i == k) {
                if (sum <= 0) { free(L); return 0; }
                L[i * n + i] = sqrt(sum);
            } else L[i * n + k] = sum / L[k * n + k];
        }
    }
    for (int i = 0; i < n; i++) {
        double sum = b[i];
        for (int j = 0; j < i; j++) sum -= L[i * n + j] * x[j];
        x[i] = sum / L[i * n + i];
    }
    for (int i = n - 1; i >= 0; i--) {
        double sum = x[i];
        for (int j = i + 1; j < n; j++) sum -= L[j * n + i] * x[j];
        x[i] = sum / L[i * n + i];
    }
    free(L);
    return 1;
}

/*
 * Finds f >= 0 (m values) minimising |K f - g|^2 + lambda * s * |f|^2, where K holds m blocks of n
 * values (block i is the column of f_i), g has n values and s is the mean of |K_i|^2, so that
 * lambda does not depend on the scale of the kernel. The active-set method of Lawson and Hanson
 * on the normal equations, for at most iterations steps. Returns the sum of squared residuals.
 */
static double regularised_nnls(const double *K, const double *g, int n, int m, double lambda, double *f, int iterations)
{
    double *Q = malloc(sizeof(double) * m * m), *c = malloc(sizeof(double) * m), *b = malloc(sizeof(double) * m);
    double *z = malloc(sizeof(double) * m), *w = malloc(sizeof(double) * m), scale = 0, misfit = 0;
    int *passive = calloc(m, sizeof(int)), *index = malloc(sizeof(int) * m);
    for (int i = 0; i < m; i++) {
        c[i] = 0;
        for (int j = 0; j < n; j++) c[i] += K[i * n + j] * g[j];
        for (int k = 0; k <= i; k++) {
            double sum = 0;
            for (int j = 0; j < n; j++) sum += K[i * n + j] * K[k * n + j];
            Q[i * m + k] = Q[k * m + i] = sum;
        }
        scale += Q[i * m + i] / m;
        f[i] = 0;
    }
    for (int i = 0; i < m; i++) Q[i * m + i] += lambda * scale + 1e-12 * scale;
    double tolerance = 1e-12 * scale;
    for (int step = 0; step < iterations; step++) {
        /* The gradient of the free values: the one pulling hardest upwards joins the passive set. */
        int best = -1;
        for (int i = 0; i < m; i++) {
            w[i] = c[i];
            for (int k = 0; k < m; k++) w[i] -= Q[i * m + k] * f[k];
            if (!passive[i] && w[i] > tolerance && (best < 0 || w[i] > w[best])) best = i;
        }
        if (best < 0) break;
        passive[best] = 1;
        for (;;) {
            int p = 0;
            for (int i = 0; i < m; i++) if (passive[i]) { index[p] = i; b[p++] = c[i]; }
            if (!cholesky_solve(Q, m, index, p, b, z)) break;
            double alpha = 2;
            int leaving = -1;
            for (int k = 0; k < p; k++)
                if (z[k] <= 0) {
                    double a = f[index[k]] / (f[index[k]] - z[k]);
                    if (a < alpha) { alpha = a; leaving = index[k]; }
                }
            if (leaving < 0) {
                for (int k = 0; k < p; k++) f[index[k]] = z[k];
                break;
            }
            /* Step towards z until a value reaches 0, which leaves the passive set. */
            for (int k = 0; k < p; k++) f[index[k]] += alpha * (z[k] - f[index[k]]);
            f[leaving] = 0;
            for (int k = 0; k < p; k++)
                if (f[index[k]] <= 0) { f[index[k]] = 0; passive[index[k]] = 0; }
        }
    }
    for (int j = 0; j < n; j++) {
        double fitted = 0;
        for (int i = 0; i < m; i++) fitted += K[i * n + j] * f[i];
        misfit += (g[j] - fitted) * (g[j] - fitted);
    }
    free(Q); free(c); free(b); free(z); free(w); free(passive); free(index);
    return misfit;
}

#endif

/*
 * Stand-in for Lexus01032.dll, built as libLexus01032.so: the regularised inversion that
 * Fitting.cs calls through lexussqr_s, lexussqc2_s and lexus_s.
 *
 * Named parameters are kept between calls: lexussqr_s sets ("S") or answers ("Q") a number,
 * lexussqc2_s a string. lexus_s finds the non-negative f minimising
 *     |K f - g|^2 + w^2 * s * |f|^2
 * (s the mean of |K_i|^2). TARG "WEIG" keeps the weight w = WEIG; TARG "NOISE" chooses w so that
 * the misfit is RSIG * ng * sigma^2, sigma being the noise that NALG names: the residual of the
 * unregularised fit (UNREG), the spread of the last quarter of g (ASYM) or SIG (NONE); WITE and
 * WTOL bound that search. Afterwards CWEI answers the weight used and CSE the fractional standard
 * error, the rms residual over the rms of g. Every other parameter is kept and answered.
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "nnls.h"

#define MAX_PARAMETERS 64

static struct {
    char name[16];
    float number;
    char text[64];
} parameters[MAX_PARAMETERS];
static int parameter_count;

static int find_parameter(const char *name, int create)
{
    for (int i = 0; i < parameter_count; i++)
        if (strcasecmp(parameters[i].name, name) == 0) return i;
    if (!create || parameter_count == MAX_PARAMETERS) return -1;
    strncpy(parameters[parameter_count].name, name, sizeof parameters[0].name - 1);
    return parameter_count++;
}

static float number(const char *name, float fallback)
{
    int i = find_parameter(name, 0);
    return i < 0 ? fallback : parameters[i].number;
}

static const char *text(const char *name)
{
    int i = find_parameter(name, 0);
    return i < 0 ? "" : parameters[i].text;
}

void lexussqr_s(const char *sq, const char *name, float *value, int64_t *status)
{
    int i = find_parameter(name, sq[0] == 'S' || sq[0] == 's');
    *status = i < 0 ? -1 : 0;
    if (i < 0) return;
    if (sq[0] == 'S' || sq[0] == 's') parameters[i].number = *value;
    else *value = parameters[i].number;
}

void lexussqc2_s(const char *sq, const char *name, char *value, int64_t *status)
{
    int i = find_parameter(name, sq[0] == 'S' || sq[0] == 's');
    *status = i < 0 ? -1 : 0;
    if (i < 0) return;
    if (sq[0] == 'S' || sq[0] == 's') strncpy(parameters[i].text, value, sizeof parameters[0].text - 1);
    else strcpy(value, parameters[i].text);
}

void lexus_s(int ng, int nf, const float *K, const float *g, float *f, int64_t *status)
{
    double *kernel = malloc(sizeof(double) * ng * nf), *data = malloc(sizeof(double) * ng), *result = malloc(sizeof(double) * nf);
    double total = 0, weight = number("WEIG", 0.01f), misfit;
    for (int i = 0; i < ng * nf; i++) kernel[i] = K[i];
    for (int j = 0; j < ng; j++) { data[j] = g[j]; total += data[j] * data[j]; }

    if (strcasecmp(text("TARG"), "NOISE") == 0) {
        double sigma;
        if (strcasecmp(text("NALG"), "UNREG") == 0)
            sigma = sqrt(regularised_nnls(kernel, data, ng, nf, 0, result, 10 * nf) / ng);
        else if (strcasecmp(text("NALG"), "ASYM") == 0) {
            int start = ng - ng / 4, count = ng - start;
            double mean = 0, spread = 0;
            for (int j = start; j < ng; j++) mean += data[j] / count;
            for (int j = start; j < ng; j++) spread += (data[j] - mean) * (data[j] - mean) / count;
            sigma = sqrt(spread);
        } else sigma = number("SIG", 0.01f);
        /* Bisection on log w: the misfit grows with the weight. */
        double target = number("RSIG", 1.05f) * ng * sigma * sigma, low = log(1e-6), high = log(10.0);
        int iterations = (int)number("WITE", 40), steps = 0;
        double tolerance = number("WTOL", 1e-3f);
        do {
            double middle = (low + high) / 2;
            if (regularised_nnls(kernel, data, ng, nf, exp(2 * middle), result, 10 * nf) > target) high = middle;
            else low = middle;
        } while (++steps < iterations && high - low > tolerance);
        weight = exp(low);
    }

    misfit = regularised_nnls(kernel, data, ng, nf, weight * weight, result, 10 * nf);
    for (int i = 0; i < nf; i++) f[i] = (float)result[i];
    float used = (float)weight, error = (float)(total > 0 ? sqrt(misfit / total) : 0);
    int64_t ignored;
    lexussqr_s("S", "CWEI", &used, &ignored);
    lexussqr_s("S", "CSE", &error, &ignored);
    *status = 0;
    free(kernel);
    free(data);
    free(result);
}

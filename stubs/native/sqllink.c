/*
 * Stand-in for sqllink.dll, built as libsqllink.so on Debian's libsqlite3: the five AMR_ calls of
 * Database_Interop.cs. A database is the folder holding AMR.DB and a files folder; the arrays of
 * data set <id> are kept in files/<id>.dat as the point count (int32) followed by the X, A and B
 * values (doubles). Values reach SQL only as bound parameters.
 */
#include <errno.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sqlite3.h>

static char folder[PATH_MAX / 2];

/* The tables and indexes that Database.GrahamsCreateDatabase makes. */
static const char *schema =
    "CREATE TABLE IF NOT EXISTS collection (collection_id INTEGER PRIMARY KEY, collection_name VARCHAR (128),"
    " collection_type VARCHAR (32), notes VARCHAR (1024), timestamp DOUBLE PRECISION);"
    "CREATE TABLE IF NOT EXISTS item_list (item_id INTEGER PRIMARY KEY, col_id INTEGER, data_link INTEGER,"
    " series_link INTEGER, collection_link INTEGER);"
    "CREATE TABLE IF NOT EXISTS nmr_data (data_id INTEGER PRIMARY KEY, nmr_name VARCHAR (128), notes VARCHAR (1024),"
    " version INTEGER, data_type VARCHAR (32), file_type VARCHAR (32), nmr_timestamp DOUBLE PRECISION, data_cs INTEGER);"
    "CREATE TABLE IF NOT EXISTS double_par_list (par_id INTEGER PRIMARY KEY, par_name VARCHAR (32),"
    " par_value DOUBLE PRECISION, par_units VARCHAR (32), par_fk INTEGER);"
    "CREATE TABLE IF NOT EXISTS integer_par_list (par_id INTEGER PRIMARY KEY, par_name VARCHAR (32),"
    " par_value INTEGER, par_units VARCHAR (32), par_fk INTEGER);"
    "CREATE TABLE IF NOT EXISTS string_par_list (par_id INTEGER PRIMARY KEY, par_name VARCHAR (32),"
    " par_value VARCHAR (1024), par_units VARCHAR (32), par_fk INTEGER);"
    "CREATE TABLE IF NOT EXISTS environment_par_list (par_id INTEGER PRIMARY KEY, par_name VARCHAR (32),"
    " par_value VARCHAR (1024), par_fk INTEGER);"
    "CREATE TABLE IF NOT EXISTS history_list (history_id INTEGER PRIMARY KEY, history_value VARCHAR (1024),"
    " history_fk INTEGER);"
    "CREATE INDEX IF NOT EXISTS double_idx ON double_par_list (par_fk);"
    "CREATE INDEX IF NOT EXISTS integer_idx ON integer_par_list (par_fk);"
    "CREATE INDEX IF NOT EXISTS string_idx ON string_par_list (par_fk);";

static void path_of(char *path, const char *name)
{
    snprintf(path, PATH_MAX, "%s/%s", folder, name);
}

static void data_path(char *path, int id)
{
    char name[64];
    snprintf(name, sizeof name, "files/%d.dat", id);
    path_of(path, name);
}

static int open_database(sqlite3 **db)
{
    char path[PATH_MAX];
    path_of(path, "AMR.DB");
    if (sqlite3_open_v2(path, db, SQLITE_OPEN_READWRITE, NULL) == SQLITE_OK) return 1;
    sqlite3_close(*db);
    return 0;
}

int AMR_DatabaseName(const char *dbDir)
{
    snprintf(folder, sizeof folder, "%s", dbDir);
    return 0;
}

/* Makes the folder and its parents, as far as they are missing. */
static int make_folders(const char *path)
{
    char partial[PATH_MAX];
    snprintf(partial, sizeof partial, "%s", path);
    for (char *slash = partial + 1; *slash; slash++)
        if (*slash == '/') {
            *slash = 0;
            if (mkdir(partial, 0777) != 0 && errno != EEXIST) return 0;
            *slash = '/';
        }
    return mkdir(partial, 0777) == 0 || errno == EEXIST;
}

int AMR_CreateDatabase(const char *name)
{
    char path[PATH_MAX];
    struct stat info;
    sqlite3 *db;
    AMR_DatabaseName(name);
    path_of(path, "AMR.DB");
    if (stat(path, &info) == 0) return -23;
    if (!make_folders(name)) return -24;
    path_of(path, "files");
    if (!make_folders(path)) return -24;
    path_of(path, "AMR.DB");
    if (sqlite3_open(path, &db) != SQLITE_OK) {
        sqlite3_close(db);
        return -24;
    }
    int result = sqlite3_exec(db, schema, NULL, NULL, NULL) == SQLITE_OK ? 0 : -1;
    sqlite3_close(db);
    return result;
}

int AMR_SaveDataToDatabase(const char *name, const char *notes, int dataType, const double *A, const double *B,
                           const double *X, int dataSize)
{
    sqlite3 *db;
    sqlite3_stmt *insert;
    char path[PATH_MAX];
    (void)dataType;
    if (!open_database(&db)) return -1;
    int id = -1;
    if (sqlite3_prepare_v2(db, "INSERT INTO nmr_data (nmr_name, notes) VALUES (?, ?);", -1, &insert, NULL) == SQLITE_OK) {
        sqlite3_bind_text(insert, 1, name, -1, SQLITE_TRANSIENT);
        sqlite3_bind_text(insert, 2, notes, -1, SQLITE_TRANSIENT);
        if (sqlite3_step(insert) == SQLITE_DONE) id = (int)sqlite3_last_insert_rowid(db);
        sqlite3_finalize(insert);
    }
    sqlite3_close(db);
    if (id < 0) return -1;

    data_path(path, id);
    FILE *file = fopen(path, "wb");
    if (!file) return -2;
    int32_t count = dataSize;
    fwrite(&count, sizeof count, 1, file);
    fwrite(X, sizeof(double), dataSize, file);
    fwrite(A, sizeof(double), dataSize, file);
    fwrite(B, sizeof(double), dataSize, file);
    fclose(file);
    return id;
}

/* Opens the arrays of a data set that the database holds, giving its point count. */
static FILE *open_data(int id, int32_t *count)
{
    sqlite3 *db;
    sqlite3_stmt *query;
    char path[PATH_MAX];
    int found = 0;
    if (!open_database(&db)) return NULL;
    if (sqlite3_prepare_v2(db, "SELECT COUNT(*) FROM nmr_data WHERE data_id = ?;", -1, &query, NULL) == SQLITE_OK) {
        sqlite3_bind_int(query, 1, id);
        found = sqlite3_step(query) == SQLITE_ROW && sqlite3_column_int(query, 0) > 0;
        sqlite3_finalize(query);
    }
    sqlite3_close(db);
    if (!found) return NULL;
    data_path(path, id);
    FILE *file = fopen(path, "rb");
    if (file && fread(count, sizeof *count, 1, file) != 1) {
        fclose(file);
        file = NULL;
    }
    return file;
}

int AMR_GetDataSize(int id, int *size)
{
    int32_t count;
    FILE *file = open_data(id, &count);
    *size = 0;
    if (!file) return -1;
    fclose(file);
    *size = count;
    return 0;
}

int AMR_GetData(int id, double *A, double *B, double *X, int max)
{
    int32_t count;
    FILE *file = open_data(id, &count);
    if (!file) return -1;
    int n = count < max ? count : max;
    double *values = malloc(sizeof(double) * 3 * (count > 0 ? count : 1));
    int read = (int)fread(values, sizeof(double), 3 * (size_t)count, file) == 3 * count;
    fclose(file);
    if (read) {
        memcpy(X, values, sizeof(double) * n);
        memcpy(A, values + count, sizeof(double) * n);
        memcpy(B, values + 2 * count, sizeof(double) * n);
    }
    free(values);
    return read ? n : -1;
}

/*
 * nwcapi.c - a small stand-in of the native scene API (the LiNwc* functions), written so the
 * add-in can run here under Mono. It is NOT the real library and writes no real scene format:
 * it keeps the scene the add-in builds (nodes, attributes, data values, geometry stream counts,
 * saved views) and writes it as a readable text file, one line per node.
 *
 * It is written from the C# callers (the declarations in src/NwExportRevit.cxx.cs, the Module1
 * helpers and the ValvaBex code) and serves only the functions those callers reach.
 *
 * Conventions taken from the callers:
 * - Every handle is a plain pointer to an object made here. The C# side keeps it in the first
 *   8 bytes of an 8-byte wrapper and passes it back as it is.
 * - Objects are reference-counted: Create gives a count of 1, CreateRef adds one, Destroy drops
 *   one and frees at zero. A node, scene or folder that is given an attribute, child or view
 *   takes its own reference.
 * - A C# `char*` is UTF-16 (2-byte units, uint16_t here); an `sbyte*` is a narrow string. Text is
 *   kept as UTF-8.
 * - A C# bool marked U1 crosses as one byte (C `bool`).
 */
#include <stdarg.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t utf16_t;

/* ---------------------------------------------------------------------------------------------
 * Status values. 0 is OK on both the C# side (LT_NWC_API_OK, LT_NWC_WRITE_OK) and here; the
 * other values live only in this file.
 * ------------------------------------------------------------------------------------------- */
enum {
    NWC_API_OK = 0
};

enum {
    NWC_WRITE_OK = 0,
    NWC_WRITE_CANCELLED = 1,      /* the progress callback answered false */
    NWC_WRITE_CANNOT_CREATE = 2,  /* the file could not be created at the path */
    NWC_WRITE_IO_ERROR = 3,       /* the file was created but writing it failed */
    NWC_WRITE_BAD_ARGUMENT = 4,   /* no scene or no path */
    NWC_WRITE_OUT_OF_MEMORY = 5
};

/* Linear units: the C# side names only LT_NWC_LINEAR_UNITS_FEET (0). */
enum {
    NWC_LINEAR_UNITS_FEET = 0
};

/* ---------------------------------------------------------------------------------------------
 * Small helpers: warnings, strings, growable arrays.
 * ------------------------------------------------------------------------------------------- */
static void warn(const char *function, const char *what)
{
    fprintf(stderr, "nwcapi stand-in: %s: %s\n", function, what);
}

static void *xcalloc(size_t count, size_t size)
{
    void *p = calloc(count ? count : 1, size ? size : 1);
    if (!p) {
        fprintf(stderr, "nwcapi stand-in: out of memory\n");
        abort();
    }
    return p;
}

/* UTF-16 (NUL-terminated) to a new UTF-8 string; NULL gives NULL. An unpaired surrogate becomes
 * U+FFFD. */
static char *utf16_to_utf8(const utf16_t *s)
{
    size_t n = 0, i, o = 0;
    char *out;
    if (!s)
        return NULL;
    while (s[n])
        n++;
    out = xcalloc(n * 3 + 1, 1);
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        } else if (c >= 0xD800 && c <= 0xDFFF) {
            c = 0xFFFD;
        }
        if (c < 0x80) {
            out[o++] = (char)c;
        } else if (c < 0x800) {
            out[o++] = (char)(0xC0 | (c >> 6));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | (c >> 12));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | (c >> 18));
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

static char *narrow_copy(const char *s)
{
    char *out;
    if (!s)
        return NULL;
    out = xcalloc(strlen(s) + 1, 1);
    strcpy(out, s);
    return out;
}

/* Replaces *slot with a UTF-8 copy of the UTF-16 text (NULL clears it). */
static void set_text16(char **slot, const utf16_t *text)
{
    free(*slot);
    *slot = utf16_to_utf8(text);
}

static void set_text8(char **slot, const char *text)
{
    free(*slot);
    *slot = narrow_copy(text);
}

struct list {
    void **items;
    int count;
    int capacity;
};

static void list_add(struct list *l, void *item)
{
    if (l->count == l->capacity) {
        int capacity = l->capacity ? l->capacity * 2 : 4;
        void **items = realloc(l->items, (size_t)capacity * sizeof(void *));
        if (!items) {
            fprintf(stderr, "nwcapi stand-in: out of memory\n");
            abort();
        }
        l->items = items;
        l->capacity = capacity;
    }
    l->items[l->count++] = item;
}

static bool list_has(const struct list *l, const void *item)
{
    int i;
    for (i = 0; i < l->count; i++)
        if (l->items[i] == item)
            return true;
    return false;
}

static void list_free(struct list *l)
{
    free(l->items);
    l->items = NULL;
    l->count = l->capacity = 0;
}

/* ---------------------------------------------------------------------------------------------
 * Objects. Every handle points at a struct that starts with `struct obj`.
 * ------------------------------------------------------------------------------------------- */
#define OBJ_MAGIC 0x4E574353u /* "NWCS" */

enum obj_kind {
    OBJ_SCENE = 1,
    OBJ_GROUP,
    OBJ_GEOMETRY,
    OBJ_MATERIAL,          /* attribute: colours, transparency, shininess */
    OBJ_AUTODESK_MATERIAL, /* attribute: an Autodesk material asset */
    OBJ_TRANSFORM,         /* attribute: 4x4 affine matrix */
    OBJ_PROPERTY,          /* attribute: named data items */
    OBJ_URL,               /* attribute: links */
    OBJ_NAT64,             /* attribute: a 64-bit id */
    OBJ_DATA,
    OBJ_GUID,
    OBJ_VIEW,              /* a saved view with a camera */
    OBJ_FOLDER             /* a saved view that holds other saved views */
};

struct obj {
    uint32_t magic;
    int kind;
    long refs;
};

enum data_type {
    DATA_NONE = 0,
    DATA_BOOL,
    DATA_INT32,
    DATA_FLOAT,
    DATA_LINEAR,
    DATA_AREA,
    DATA_VOLUME,
    DATA_STRING,      /* narrow */
    DATA_WIDE_STRING,
    DATA_NAME_ENUM    /* user name, type name, value */
};

struct data {
    struct obj h;
    enum data_type type;
    bool b;
    int32_t i;
    double d;
    char *text;
    char *enum_type;
};

struct guid {
    struct obj h;
    uint8_t bytes[16];
};

struct prop_item {
    char *user_name;
    char *internal_name;
    struct data *value; /* a reference the attribute owns */
};

struct url_item {
    char *name;
    char *url;
};

struct attr {
    struct obj h;
    char *name;
    char *user_class, *internal_class; /* the class (a property tab's) user and internal names */
    /* material */
    bool has_diffuse, has_ambient, has_transparency, has_shininess;
    double diffuse[3], ambient[3], transparency, shininess;
    /* Autodesk material: the add-in's protein asset wrapper */
    const void *asset;
    /* transform: rows are the X, Y, Z basis and the origin (p' = p * M) */
    double matrix[16];
    bool reverses;
    /* property attribute: struct prop_item*; URL attribute: struct url_item* */
    struct list items;
    /* Nat64 attribute */
    uint64_t nat64;
    bool stable_id;
};

struct stream {
    int index;           /* 1-based within its geometry */
    bool open;
    bool in_run;
    int run_triangle_vertices; /* vertices of the triangle being built in this run */
    long run_strip_vertices;   /* vertices of the line strip in this run */
    long runs, vertices, triangles, lines, points;
    bool has_bounds;
    double min[3], max[3];
};

struct node {
    struct obj h;
    char *name;
    char *user_class;
    char *internal_class;
    bool hidden;
    struct guid *guid;   /* a copy the node owns */
    struct list attrs;   /* struct attr*, each a reference the node owns */
    /* group */
    bool composite, insert, layer, collection;
    struct list children; /* struct node*, each a reference the group owns */
    /* geometry */
    struct list streams;  /* struct stream*, owned */
    unsigned written;     /* the write generation that last wrote this node */
};

struct view {
    struct obj h;
    char *name;
    bool has_position, has_direction, has_up;
    double position[3], direction[3], up[3];
    int projection;       /* -1 unset, 0 orthographic, 1 perspective */
    struct list items;    /* folder: struct view*, each a reference the folder owns */
};

struct scene {
    struct obj h;
    struct list nodes;        /* struct node*, references */
    struct list views;        /* struct view*, references */
    struct list environments; /* the add-in's protein asset wrappers */
    struct list attrs;        /* struct attr*, references */
    int units;                /* -1 unset */
    bool has_up;
    double up[3];
    struct view *current;     /* a reference, or NULL */
};

static void *obj_new(enum obj_kind kind, size_t size)
{
    struct obj *o = xcalloc(1, size);
    o->magic = OBJ_MAGIC;
    o->kind = kind;
    o->refs = 1;
    return o;
}

/* The live object behind a handle, or NULL. */
static struct obj *live(const void *handle)
{
    struct obj *o = (struct obj *)handle;
    if (!o || o->magic != OBJ_MAGIC || o->refs <= 0)
        return NULL;
    return o;
}

static bool is_attribute_kind(int kind)
{
    return kind == OBJ_MATERIAL || kind == OBJ_AUTODESK_MATERIAL || kind == OBJ_TRANSFORM
        || kind == OBJ_PROPERTY || kind == OBJ_URL || kind == OBJ_NAT64;
}

/* Each getter warns when given a handle that is not NULL and not of the expected kind. */
static struct obj *expect(const void *handle, const char *function, bool (*accept)(int), const char *what)
{
    struct obj *o = live(handle);
    if (o && accept(o->kind))
        return o;
    if (handle)
        warn(function, what);
    return NULL;
}

static bool accept_node(int k) { return k == OBJ_GROUP || k == OBJ_GEOMETRY; }
static bool accept_group(int k) { return k == OBJ_GROUP; }
static bool accept_geometry(int k) { return k == OBJ_GEOMETRY; }
static bool accept_attr(int k) { return is_attribute_kind(k); }
static bool accept_material(int k) { return k == OBJ_MATERIAL; }
static bool accept_adsk_material(int k) { return k == OBJ_AUTODESK_MATERIAL; }
static bool accept_property(int k) { return k == OBJ_PROPERTY; }
static bool accept_data(int k) { return k == OBJ_DATA; }
static bool accept_guid(int k) { return k == OBJ_GUID; }
static bool accept_url(int k) { return k == OBJ_URL; }
static bool accept_nat64(int k) { return k == OBJ_NAT64; }
static bool accept_scene(int k) { return k == OBJ_SCENE; }
static bool accept_view(int k) { return k == OBJ_VIEW; }
static bool accept_folder(int k) { return k == OBJ_FOLDER; }
static bool accept_saved_view(int k) { return k == OBJ_VIEW || k == OBJ_FOLDER; }

#define AS_NODE(h, fn) ((struct node *)expect((h), (fn), accept_node, "not a node"))
#define AS_GROUP(h, fn) ((struct node *)expect((h), (fn), accept_group, "not a group"))
#define AS_GEOMETRY(h, fn) ((struct node *)expect((h), (fn), accept_geometry, "not a geometry node"))
#define AS_ATTR(h, fn) ((struct attr *)expect((h), (fn), accept_attr, "not an attribute"))
#define AS_MATERIAL(h, fn) ((struct attr *)expect((h), (fn), accept_material, "not a material"))
#define AS_ADSK_MATERIAL(h, fn) ((struct attr *)expect((h), (fn), accept_adsk_material, "not an Autodesk material"))
#define AS_PROPERTY(h, fn) ((struct attr *)expect((h), (fn), accept_property, "not a property attribute"))
#define AS_DATA(h, fn) ((struct data *)expect((h), (fn), accept_data, "not a data value"))
#define AS_GUID(h, fn) ((struct guid *)expect((h), (fn), accept_guid, "not a guid"))
#define AS_SCENE(h, fn) ((struct scene *)expect((h), (fn), accept_scene, "not a scene"))
#define AS_VIEW(h, fn) ((struct view *)expect((h), (fn), accept_view, "not a view"))
#define AS_FOLDER(h, fn) ((struct view *)expect((h), (fn), accept_folder, "not a view folder"))
#define AS_SAVED_VIEW(h, fn) ((struct view *)expect((h), (fn), accept_saved_view, "not a saved view"))

static void *obj_ref(void *handle)
{
    struct obj *o = live(handle);
    if (o)
        o->refs++;
    return o;
}

static void obj_release(void *handle);

static void release_list(struct list *l)
{
    int i;
    for (i = 0; i < l->count; i++)
        obj_release(l->items[i]);
    list_free(l);
}

static void data_clear(struct data *d)
{
    free(d->text);
    free(d->enum_type);
    d->text = d->enum_type = NULL;
    d->type = DATA_NONE;
}

static void obj_release(void *handle)
{
    struct obj *o = live(handle);
    int i;
    if (!o || --o->refs > 0)
        return;
    switch (o->kind) {
    case OBJ_SCENE: {
        struct scene *s = (struct scene *)o;
        release_list(&s->nodes);
        release_list(&s->views);
        list_free(&s->environments);
        release_list(&s->attrs);
        obj_release(s->current);
        break;
    }
    case OBJ_GROUP:
    case OBJ_GEOMETRY: {
        struct node *n = (struct node *)o;
        free(n->name);
        free(n->user_class);
        free(n->internal_class);
        obj_release(n->guid);
        release_list(&n->attrs);
        release_list(&n->children);
        for (i = 0; i < n->streams.count; i++)
            free(n->streams.items[i]);
        list_free(&n->streams);
        break;
    }
    case OBJ_PROPERTY: {
        struct attr *a = (struct attr *)o;
        for (i = 0; i < a->items.count; i++) {
            struct prop_item *item = a->items.items[i];
            free(item->user_name);
            free(item->internal_name);
            obj_release(item->value);
            free(item);
        }
        list_free(&a->items);
        free(a->name);
        break;
    }
    case OBJ_URL: {
        struct attr *a = (struct attr *)o;
        for (i = 0; i < a->items.count; i++) {
            struct url_item *item = a->items.items[i];
            free(item->name);
            free(item->url);
            free(item);
        }
        list_free(&a->items);
        free(a->name);
        break;
    }
    case OBJ_MATERIAL:
    case OBJ_AUTODESK_MATERIAL:
    case OBJ_TRANSFORM:
    case OBJ_NAT64:
        free(((struct attr *)o)->name);
        break;
    case OBJ_DATA:
        data_clear((struct data *)o);
        break;
    case OBJ_VIEW:
    case OBJ_FOLDER: {
        struct view *v = (struct view *)o;
        free(v->name);
        release_list(&v->items);
        break;
    }
    default:
        break;
    }
    if (is_attribute_kind(o->kind)) {
        free(((struct attr *)o)->user_class);
        free(((struct attr *)o)->internal_class);
    }
    o->magic = 0;
    free(o);
}

/* ---------------------------------------------------------------------------------------------
 * API start and end.
 * ------------------------------------------------------------------------------------------- */
static int api_initialised;

int LiNwcApiInitialise(void)
{
    api_initialised++;
    return NWC_API_OK;
}

void LiNwcApiTerminate(void)
{
    if (api_initialised > 0)
        api_initialised--;
}

/* ---------------------------------------------------------------------------------------------
 * Nodes and groups.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcGroupCreate(void)
{
    return obj_new(OBJ_GROUP, sizeof(struct node));
}

void *LiNwcNodeCreateRef(void *node)
{
    if (!AS_NODE(node, "LiNwcNodeCreateRef"))
        return NULL;
    return obj_ref(node);
}

void LiNwcNodeDestroy(void *node)
{
    if (AS_NODE(node, "LiNwcNodeDestroy"))
        obj_release(node);
}

void LiNwcNodeSetName(void *node, const utf16_t *name)
{
    struct node *n = AS_NODE(node, "LiNwcNodeSetName");
    if (n)
        set_text16(&n->name, name);
}

void LiNwcNodeSetClassName(void *node, const utf16_t *user_name, const char *internal_name)
{
    struct node *n = AS_NODE(node, "LiNwcNodeSetClassName");
    if (!n)
        return;
    set_text16(&n->user_class, user_name);
    set_text8(&n->internal_class, internal_name);
}

void LiNwcNodeSetHidden(void *node, bool hidden)
{
    struct node *n = AS_NODE(node, "LiNwcNodeSetHidden");
    if (n)
        n->hidden = hidden;
}

/* The node takes its own reference to the attribute; adding the same attribute twice keeps one. */
void LiNwcNodeAddAttribute(void *node, void *attribute)
{
    struct node *n = AS_NODE(node, "LiNwcNodeAddAttribute");
    struct attr *a = AS_ATTR(attribute, "LiNwcNodeAddAttribute");
    if (!n || !a || list_has(&n->attrs, a))
        return;
    list_add(&n->attrs, obj_ref(a));
}

void *LiNwcGuidCreateCopy(void *guid);

/* The node keeps its own copy of the guid. */
void LiNwcNodeSetGuid(void *node, void *guid)
{
    struct node *n = AS_NODE(node, "LiNwcNodeSetGuid");
    if (!n || !AS_GUID(guid, "LiNwcNodeSetGuid"))
        return;
    obj_release(n->guid);
    n->guid = LiNwcGuidCreateCopy(guid);
}

void LiNwcGroupSetComposite(void *group, bool composite)
{
    struct node *g = AS_GROUP(group, "LiNwcGroupSetComposite");
    if (g)
        g->composite = composite;
}

/* The group takes its own reference to the child. */
void LiNwcGroupAddNode(void *group, void *node)
{
    struct node *g = AS_GROUP(group, "LiNwcGroupAddNode");
    struct node *n = AS_NODE(node, "LiNwcGroupAddNode");
    if (!g || !n)
        return;
    if (g == n) {
        warn("LiNwcGroupAddNode", "a group cannot hold itself");
        return;
    }
    list_add(&g->children, obj_ref(n));
}

/* ---------------------------------------------------------------------------------------------
 * Geometry and its streams. A stream handle points at a stream record that the geometry owns;
 * the record stays (with its counts) after the stream is closed.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcGeometryCreate(void)
{
    return obj_new(OBJ_GEOMETRY, sizeof(struct node));
}

void *LiNwcGeometryOpenStream(void *geometry)
{
    struct node *g = AS_GEOMETRY(geometry, "LiNwcGeometryOpenStream");
    struct stream *s;
    if (!g)
        return NULL;
    s = xcalloc(1, sizeof(struct stream));
    s->index = g->streams.count + 1;
    s->open = true;
    list_add(&g->streams, s);
    return s;
}

/* The stream must be open and belong to this geometry. */
static struct stream *open_stream(void *geometry_or_null, void *stream, const char *function)
{
    struct stream *s = stream;
    if (!s)
        return NULL;
    if (geometry_or_null) {
        struct node *g = AS_GEOMETRY(geometry_or_null, function);
        if (!g || !list_has(&g->streams, s)) {
            warn(function, "the stream is not one of this geometry's");
            return NULL;
        }
    }
    if (!s->open) {
        warn(function, "the stream is closed");
        return NULL;
    }
    return s;
}

void LiNwcGeometryCloseStream(void *geometry, void *stream)
{
    struct stream *s = open_stream(geometry, stream, "LiNwcGeometryCloseStream");
    if (!s)
        return;
    if (s->in_run) {
        warn("LiNwcGeometryCloseStream", "a Begin was not ended");
        s->in_run = false;
    }
    s->open = false;
}

void LiNwcGeometryStreamBegin(void *stream, uint32_t vertex_properties)
{
    struct stream *s = open_stream(NULL, stream, "LiNwcGeometryStreamBegin");
    if (!s)
        return;
    if (s->in_run)
        warn("LiNwcGeometryStreamBegin", "Begin while a run is open");
    s->in_run = true;
    s->run_triangle_vertices = 0;
    s->run_strip_vertices = 0;
    s->runs++;
}

void LiNwcGeometryStreamEnd(void *stream)
{
    struct stream *s = open_stream(NULL, stream, "LiNwcGeometryStreamEnd");
    if (!s)
        return;
    if (!s->in_run)
        warn("LiNwcGeometryStreamEnd", "End without Begin");
    if (s->run_triangle_vertices != 0)
        warn("LiNwcGeometryStreamEnd", "a triangle was left with fewer than 3 vertices");
    s->in_run = false;
}

static void stream_vertex(struct stream *s, double x, double y, double z)
{
    double p[3];
    int k;
    p[0] = x;
    p[1] = y;
    p[2] = z;
    s->vertices++;
    for (k = 0; k < 3; k++) {
        if (!s->has_bounds || p[k] < s->min[k])
            s->min[k] = p[k];
        if (!s->has_bounds || p[k] > s->max[k])
            s->max[k] = p[k];
    }
    s->has_bounds = true;
}

void LiNwcGeometryStreamTriangleVertex(void *stream, double x, double y, double z)
{
    struct stream *s = open_stream(NULL, stream, "LiNwcGeometryStreamTriangleVertex");
    if (!s)
        return;
    if (!s->in_run)
        warn("LiNwcGeometryStreamTriangleVertex", "vertex outside Begin/End");
    stream_vertex(s, x, y, z);
    if (++s->run_triangle_vertices == 3) {
        s->triangles++;
        s->run_triangle_vertices = 0;
    }
}

/* Each vertex after the first in a run adds one line to the strip. */
void LiNwcGeometryStreamLineStripVertex(void *stream, double x, double y, double z)
{
    struct stream *s = open_stream(NULL, stream, "LiNwcGeometryStreamLineStripVertex");
    if (!s)
        return;
    if (!s->in_run)
        warn("LiNwcGeometryStreamLineStripVertex", "vertex outside Begin/End");
    stream_vertex(s, x, y, z);
    if (s->run_strip_vertices++ > 0)
        s->lines++;
}

/* ---------------------------------------------------------------------------------------------
 * Attributes.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcAttributeCreateRef(void *attribute)
{
    if (!AS_ATTR(attribute, "LiNwcAttributeCreateRef"))
        return NULL;
    return obj_ref(attribute);
}

void LiNwcAttributeDestroy(void *attribute)
{
    if (AS_ATTR(attribute, "LiNwcAttributeDestroy"))
        obj_release(attribute);
}

void LiNwcAttributeSetName(void *attribute, const utf16_t *name)
{
    struct attr *a = AS_ATTR(attribute, "LiNwcAttributeSetName");
    if (a)
        set_text16(&a->name, name);
}

void LiNwcAttributeSetClassName(void *attribute, const utf16_t *user_name, const char *internal_name)
{
    struct attr *a = AS_ATTR(attribute, "LiNwcAttributeSetClassName");
    if (!a)
        return;
    set_text16(&a->user_class, user_name);
    set_text8(&a->internal_class, internal_name);
}

void *LiNwcMaterialCreate(void)
{
    return obj_new(OBJ_MATERIAL, sizeof(struct attr));
}

void LiNwcMaterialSetDiffuseColor(void *material, double r, double g, double b)
{
    struct attr *m = AS_MATERIAL(material, "LiNwcMaterialSetDiffuseColor");
    if (!m)
        return;
    m->diffuse[0] = r;
    m->diffuse[1] = g;
    m->diffuse[2] = b;
    m->has_diffuse = true;
}

void LiNwcMaterialSetAmbientColor(void *material, double r, double g, double b)
{
    struct attr *m = AS_MATERIAL(material, "LiNwcMaterialSetAmbientColor");
    if (!m)
        return;
    m->ambient[0] = r;
    m->ambient[1] = g;
    m->ambient[2] = b;
    m->has_ambient = true;
}

void LiNwcMaterialSetTransparency(void *material, double transparency)
{
    struct attr *m = AS_MATERIAL(material, "LiNwcMaterialSetTransparency");
    if (!m)
        return;
    m->transparency = transparency;
    m->has_transparency = true;
}

void LiNwcMaterialSetShininess(void *material, double shininess)
{
    struct attr *m = AS_MATERIAL(material, "LiNwcMaterialSetShininess");
    if (!m)
        return;
    m->shininess = shininess;
    m->has_shininess = true;
}

void *LiNwcAutodeskMaterialCreate(void)
{
    return obj_new(OBJ_AUTODESK_MATERIAL, sizeof(struct attr));
}

/* Protein (material and environment) assets: the add-in's 8-byte asset wrapper holds a pointer
 * to one of these, made by the first setter called on the wrapper. */
struct protein_asset {
    char *schema;
    char *name;
};

static struct protein_asset *asset_of(const void *wrapper)
{
    return wrapper ? *(struct protein_asset *const *)wrapper : NULL;
}

static struct protein_asset *asset_made(void *wrapper)
{
    struct protein_asset **slot = wrapper;
    if (!*slot)
        *slot = xcalloc(1, sizeof **slot);
    return *slot;
}

void SetAssetSchema(void *asset, const utf16_t *schema)
{
    if (asset)
        set_text16(&asset_made(asset)->schema, schema);
}

void SetAssetName(void *asset, const utf16_t *name)
{
    if (asset)
        set_text16(&asset_made(asset)->name, name);
}

/* The asset is the add-in's wrapper of a protein asset. */
void LiNwcAutodeskMaterialSetMaterialAsset(void *material, const void *asset)
{
    struct attr *m = AS_ADSK_MATERIAL(material, "LiNwcAutodeskMaterialSetMaterialAsset");
    if (m)
        m->asset = asset;
}

/* matrix: 16 doubles, row by row; the last row holds the translation. */
void *LiNwcTransformCreateAffine(const double *matrix, bool reverses)
{
    struct attr *t = obj_new(OBJ_TRANSFORM, sizeof(struct attr));
    int i;
    for (i = 0; i < 16; i++)
        t->matrix[i] = matrix ? matrix[i] : (i % 5 == 0 ? 1.0 : 0.0);
    t->reverses = reverses;
    return t;
}

void *LiNwcPropertyAttributeCreate(void)
{
    return obj_new(OBJ_PROPERTY, sizeof(struct attr));
}

int LiNwcPropertyAttributeSize(void *attribute)
{
    struct attr *a = AS_PROPERTY(attribute, "LiNwcPropertyAttributeSize");
    return a ? a->items.count : 0;
}

/* The attribute takes its own reference to the data value. */
void LiNwcPropertyAttributeAddProperty(void *attribute, const utf16_t *user_name, const char *internal_name, void *data)
{
    struct attr *a = AS_PROPERTY(attribute, "LiNwcPropertyAttributeAddProperty");
    struct data *d = AS_DATA(data, "LiNwcPropertyAttributeAddProperty");
    struct prop_item *item;
    if (!a || !d)
        return;
    item = xcalloc(1, sizeof *item);
    item->user_name = utf16_to_utf8(user_name);
    item->internal_name = narrow_copy(internal_name);
    item->value = obj_ref(d);
    list_add(&a->items, item);
}

void *LiNwcURLAttributeCreate(void)
{
    return obj_new(OBJ_URL, sizeof(struct attr));
}

void LiNwcURLAttributeAddURL(void *attribute, const utf16_t *name, const utf16_t *url)
{
    struct attr *a = (struct attr *)expect(attribute, "LiNwcURLAttributeAddURL", accept_url, "not a URL attribute");
    struct url_item *item;
    if (!a)
        return;
    item = xcalloc(1, sizeof *item);
    item->name = utf16_to_utf8(name);
    item->url = utf16_to_utf8(url);
    list_add(&a->items, item);
}

void *LiNwcNat64AttributeCreate(void)
{
    return obj_new(OBJ_NAT64, sizeof(struct attr));
}

void LiNwcNat64AttributeSetValue(void *attribute, uint64_t value)
{
    struct attr *a = (struct attr *)expect(attribute, "LiNwcNat64AttributeSetValue", accept_nat64, "not a Nat64 attribute");
    if (a)
        a->nat64 = value;
}

void LiNwcNat64AttributeSetStableId(void *attribute, bool stable)
{
    struct attr *a = (struct attr *)expect(attribute, "LiNwcNat64AttributeSetStableId", accept_nat64, "not a Nat64 attribute");
    if (a)
        a->stable_id = stable;
}

/* ---------------------------------------------------------------------------------------------
 * Data values.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcDataCreate(void)
{
    return obj_new(OBJ_DATA, sizeof(struct data));
}

void LiNwcDataDestroy(void *data)
{
    if (AS_DATA(data, "LiNwcDataDestroy"))
        obj_release(data);
}

static struct data *data_reset(void *data, const char *function, enum data_type type)
{
    struct data *d = AS_DATA(data, function);
    if (!d)
        return NULL;
    data_clear(d);
    d->type = type;
    return d;
}

void LiNwcDataSetBoolean(void *data, bool value)
{
    struct data *d = data_reset(data, "LiNwcDataSetBoolean", DATA_BOOL);
    if (d)
        d->b = value;
}

void LiNwcDataSetInt32(void *data, int32_t value)
{
    struct data *d = data_reset(data, "LiNwcDataSetInt32", DATA_INT32);
    if (d)
        d->i = value;
}

void LiNwcDataSetFloat(void *data, double value)
{
    struct data *d = data_reset(data, "LiNwcDataSetFloat", DATA_FLOAT);
    if (d)
        d->d = value;
}

void LiNwcDataSetLinearFloat(void *data, double value)
{
    struct data *d = data_reset(data, "LiNwcDataSetLinearFloat", DATA_LINEAR);
    if (d)
        d->d = value;
}

void LiNwcDataSetAreaFloat(void *data, double value)
{
    struct data *d = data_reset(data, "LiNwcDataSetAreaFloat", DATA_AREA);
    if (d)
        d->d = value;
}

void LiNwcDataSetVolumeFloat(void *data, double value)
{
    struct data *d = data_reset(data, "LiNwcDataSetVolumeFloat", DATA_VOLUME);
    if (d)
        d->d = value;
}

void LiNwcDataSetWideString(void *data, const utf16_t *value)
{
    struct data *d = data_reset(data, "LiNwcDataSetWideString", DATA_WIDE_STRING);
    if (d)
        d->text = utf16_to_utf8(value);
}

void LiNwcDataSetNameEnum(void *data, const utf16_t *user_name, const char *type_name, int32_t value)
{
    struct data *d = data_reset(data, "LiNwcDataSetNameEnum", DATA_NAME_ENUM);
    if (!d)
        return;
    d->text = utf16_to_utf8(user_name);
    d->enum_type = narrow_copy(type_name);
    d->i = value;
}

/* ---------------------------------------------------------------------------------------------
 * Guids: values with their own count; a copy is a new object.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcGuidCreateCopy(void *guid)
{
    struct guid *from = AS_GUID(guid, "LiNwcGuidCreateCopy");
    struct guid *g;
    if (!from)
        return NULL;
    g = obj_new(OBJ_GUID, sizeof(struct guid));
    memcpy(g->bytes, from->bytes, sizeof g->bytes);
    return g;
}

void LiNwcGuidDestroy(void *guid)
{
    if (AS_GUID(guid, "LiNwcGuidDestroy"))
        obj_release(guid);
}

/* text: "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" in hex digits, kept as 16 bytes in the order they
 * are written; anything else gives NULL. */
void *LiNwcGuidCreateFromGuidString(const utf16_t *text)
{
    uint8_t bytes[16];
    int i, n = 0, digits = 0;
    struct guid *g;
    if (!text) {
        warn("LiNwcGuidCreateFromGuidString", "no text");
        return NULL;
    }
    for (i = 0; text[i]; i++) {
        utf16_t c = text[i];
        int v = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;
        if (c == '-' && (i == 8 || i == 13 || i == 18 || i == 23))
            continue;
        if (v < 0 || n == 16) {
            warn("LiNwcGuidCreateFromGuidString", "not a guid");
            return NULL;
        }
        bytes[n] = (uint8_t)(digits % 2 ? bytes[n] << 4 | v : v);
        if (digits++ % 2)
            n++;
    }
    if (n != 16 || i != 36) {
        warn("LiNwcGuidCreateFromGuidString", "not a guid");
        return NULL;
    }
    g = obj_new(OBJ_GUID, sizeof(struct guid));
    memcpy(g->bytes, bytes, sizeof g->bytes);
    return g;
}

/* ---------------------------------------------------------------------------------------------
 * Saved views: a view (with a camera) and a folder are both saved views.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcViewCreate(void)
{
    struct view *v = obj_new(OBJ_VIEW, sizeof(struct view));
    v->projection = -1;
    return v;
}

void LiNwcViewSetPosition(void *view, double x, double y, double z)
{
    struct view *v = AS_VIEW(view, "LiNwcViewSetPosition");
    if (!v)
        return;
    v->position[0] = x;
    v->position[1] = y;
    v->position[2] = z;
    v->has_position = true;
}

void LiNwcViewAlignDirection(void *view, double x, double y, double z)
{
    struct view *v = AS_VIEW(view, "LiNwcViewAlignDirection");
    if (!v)
        return;
    v->direction[0] = x;
    v->direction[1] = y;
    v->direction[2] = z;
    v->has_direction = true;
}

void LiNwcViewAlignUp(void *view, double x, double y, double z)
{
    struct view *v = AS_VIEW(view, "LiNwcViewAlignUp");
    if (!v)
        return;
    v->up[0] = x;
    v->up[1] = y;
    v->up[2] = z;
    v->has_up = true;
}

void LiNwcViewSetProjection(void *view, int projection)
{
    struct view *v = AS_VIEW(view, "LiNwcViewSetProjection");
    if (v)
        v->projection = projection;
}

void LiNwcSavedViewSetName(void *saved_view, const utf16_t *name)
{
    struct view *v = AS_SAVED_VIEW(saved_view, "LiNwcSavedViewSetName");
    if (v)
        set_text16(&v->name, name);
}

void LiNwcSavedViewDestroy(void *saved_view)
{
    if (AS_SAVED_VIEW(saved_view, "LiNwcSavedViewDestroy"))
        obj_release(saved_view);
}

void *LiNwcFolderViewCreate(void)
{
    struct view *v = obj_new(OBJ_FOLDER, sizeof(struct view));
    v->projection = -1;
    return v;
}

/* The folder takes its own reference to the view. */
void LiNwcFolderViewAddSavedView(void *folder, void *saved_view)
{
    struct view *f = AS_FOLDER(folder, "LiNwcFolderViewAddSavedView");
    struct view *v = AS_SAVED_VIEW(saved_view, "LiNwcFolderViewAddSavedView");
    if (!f || !v)
        return;
    if (f == v) {
        warn("LiNwcFolderViewAddSavedView", "a folder cannot hold itself");
        return;
    }
    list_add(&f->items, obj_ref(v));
}

void LiNwcFolderViewDestroy(void *folder)
{
    if (AS_FOLDER(folder, "LiNwcFolderViewDestroy"))
        obj_release(folder);
}

/* Saved sets are not kept by this stand-in (the add-in reaches no function that makes one), so
 * no saved-set handle can come from here: NULL is accepted, anything else is reported. */
void LiNwcSavedSetDestroy(void *saved_set)
{
    if (saved_set)
        warn("LiNwcSavedSetDestroy", "not a saved set made by this stand-in");
}

/* ---------------------------------------------------------------------------------------------
 * The scene.
 * ------------------------------------------------------------------------------------------- */
void *LiNwcSceneCreate(void)
{
    struct scene *s = obj_new(OBJ_SCENE, sizeof(struct scene));
    s->units = -1;
    return s;
}

void LiNwcSceneDestroy(void *scene)
{
    if (AS_SCENE(scene, "LiNwcSceneDestroy"))
        obj_release(scene);
}

/* The scene takes its own reference to the node. */
void LiNwcSceneAddNode(void *scene, void *node)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneAddNode");
    struct node *n = AS_NODE(node, "LiNwcSceneAddNode");
    if (s && n)
        list_add(&s->nodes, obj_ref(n));
}

/* The scene takes its own reference to the saved view (a view or a folder). */
void LiNwcSceneAddSavedView(void *scene, void *saved_view)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneAddSavedView");
    struct view *v = AS_SAVED_VIEW(saved_view, "LiNwcSceneAddSavedView");
    if (s && v)
        list_add(&s->views, obj_ref(v));
}

/* The scene takes its own reference to the view. */
void LiNwcSceneSetCurrentView(void *scene, void *view)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneSetCurrentView");
    struct view *v = AS_VIEW(view, "LiNwcSceneSetCurrentView");
    if (!s || !v)
        return;
    obj_release(s->current);
    s->current = obj_ref(v);
}

/* The scene keeps its own reference to the attribute. */
void LiNwcSceneAddAttribute(void *scene, void *attribute)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneAddAttribute");
    struct attr *a = AS_ATTR(attribute, "LiNwcSceneAddAttribute");
    if (s && a && !list_has(&s->attrs, a))
        list_add(&s->attrs, obj_ref(a));
}

/* The asset is the add-in's wrapper of a protein asset. */
void LiNwcSceneAddAutodeskEnvironment(void *scene, void *asset)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneAddAutodeskEnvironment");
    if (s && asset)
        list_add(&s->environments, asset);
}

void LiNwcSceneSetLinearUnits(void *scene, int units)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneSetLinearUnits");
    if (s)
        s->units = units;
}

void LiNwcSceneSetWorldUpVector(void *scene, double x, double y, double z)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneSetWorldUpVector");
    if (!s)
        return;
    s->up[0] = x;
    s->up[1] = y;
    s->up[2] = z;
    s->has_up = true;
}

/* ---------------------------------------------------------------------------------------------
 * Writing the scene as text.
 * ------------------------------------------------------------------------------------------- */
struct text {
    char *p;
    size_t length;
    size_t capacity;
    bool failed;
};

static void put(struct text *t, const char *format, ...)
{
    va_list args;
    int n;
    if (t->failed)
        return;
    for (;;) {
        size_t room = t->capacity - t->length;
        va_start(args, format);
        n = vsnprintf(t->p ? t->p + t->length : NULL, room, format, args);
        va_end(args);
        if (n < 0) {
            t->failed = true;
            return;
        }
        if ((size_t)n < room) {
            t->length += (size_t)n;
            return;
        }
        {
            size_t capacity = t->capacity ? t->capacity : 4096;
            char *p;
            while (capacity - t->length <= (size_t)n)
                capacity *= 2;
            p = realloc(t->p, capacity);
            if (!p) {
                t->failed = true;
                return;
            }
            t->p = p;
            t->capacity = capacity;
        }
    }
}

static void indent(struct text *t, int depth)
{
    put(t, "%*s", depth * 2, "");
}

/* A quoted string with \" \\ and control characters escaped; NULL is "". */
static void put_quoted(struct text *t, const char *s)
{
    put(t, "\"");
    for (; s && *s; s++) {
        unsigned char c = (unsigned char)*s;
        if (c == '"' || c == '\\')
            put(t, "\\%c", c);
        else if (c == '\n')
            put(t, "\\n");
        else if (c == '\t')
            put(t, "\\t");
        else if (c < 0x20 || c == 0x7F)
            put(t, "\\x%02X", c);
        else
            put(t, "%c", c);
    }
    put(t, "\"");
}

static void put_asset(struct text *t, const void *wrapper)
{
    const struct protein_asset *a = asset_of(wrapper);
    if (!a) {
        put(t, "none");
        return;
    }
    put_quoted(t, a->name);
    put(t, " schema=");
    put_quoted(t, a->schema);
}

static void put_number(struct text *t, double v)
{
    if (v == 0.0)
        v = 0.0; /* no "-0" */
    put(t, "%.10g", v);
}

static void put_vector(struct text *t, const double *v)
{
    put(t, "(");
    put_number(t, v[0]);
    put(t, ", ");
    put_number(t, v[1]);
    put(t, ", ");
    put_number(t, v[2]);
    put(t, ")");
}

static const char *data_type_name(enum data_type type)
{
    switch (type) {
    case DATA_BOOL: return "bool";
    case DATA_INT32: return "int32";
    case DATA_FLOAT: return "float";
    case DATA_LINEAR: return "linear";
    case DATA_AREA: return "area";
    case DATA_VOLUME: return "volume";
    case DATA_STRING: return "string";
    case DATA_WIDE_STRING: return "wstring";
    case DATA_NAME_ENUM: return "enum";
    default: return "none";
    }
}

static void put_data(struct text *t, const struct data *d)
{
    if (!d) {
        put(t, "type=none");
        return;
    }
    put(t, "type=%s value=", data_type_name(d->type));
    switch (d->type) {
    case DATA_BOOL: put(t, "%s", d->b ? "true" : "false"); break;
    case DATA_INT32: put(t, "%d", (int)d->i); break;
    case DATA_FLOAT:
    case DATA_LINEAR:
    case DATA_AREA:
    case DATA_VOLUME: put_number(t, d->d); break;
    case DATA_STRING:
    case DATA_WIDE_STRING: put_quoted(t, d->text); break;
    case DATA_NAME_ENUM:
        put(t, "%d name=", (int)d->i);
        put_quoted(t, d->text);
        put(t, " enum-type=");
        put_quoted(t, d->enum_type);
        break;
    default: put(t, "none"); break;
    }
}

static void put_guid(struct text *t, const uint8_t *b)
{
    put(t, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
        b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7],
        b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
}

/* The class names, when the attribute has them. */
static void put_class(struct text *t, const struct attr *a)
{
    if (!a->user_class && !a->internal_class)
        return;
    put(t, " class=");
    put_quoted(t, a->user_class);
    put(t, " internal=");
    put_quoted(t, a->internal_class);
}

static void write_attribute(struct text *t, const struct attr *a, int depth)
{
    int i;
    indent(t, depth);
    switch (a->h.kind) {
    case OBJ_TRANSFORM:
        put(t, "transform name=");
        put_quoted(t, a->name);
        put(t, " reverses=%s matrix=[", a->reverses ? "yes" : "no");
        for (i = 0; i < 16; i++) {
            put_number(t, a->matrix[i]);
            put(t, "%s", i == 15 ? "]" : (i % 4 == 3 ? "; " : " "));
        }
        put(t, "\n");
        break;
    case OBJ_MATERIAL:
        put(t, "material name=");
        put_quoted(t, a->name);
        if (a->has_diffuse) {
            put(t, " diffuse=");
            put_vector(t, a->diffuse);
        }
        if (a->has_ambient) {
            put(t, " ambient=");
            put_vector(t, a->ambient);
        }
        if (a->has_transparency) {
            put(t, " transparency=");
            put_number(t, a->transparency);
        }
        if (a->has_shininess) {
            put(t, " shininess=");
            put_number(t, a->shininess);
        }
        put(t, "\n");
        break;
    case OBJ_AUTODESK_MATERIAL:
        put(t, "autodesk-material name=");
        put_quoted(t, a->name);
        put(t, " asset=");
        put_asset(t, a->asset);
        put(t, "\n");
        break;
    case OBJ_PROPERTY:
        put(t, "property name=");
        put_quoted(t, a->name);
        put_class(t, a);
        put(t, " items=%d\n", a->items.count);
        for (i = 0; i < a->items.count; i++) {
            const struct prop_item *item = a->items.items[i];
            indent(t, depth + 1);
            put(t, "item user=");
            put_quoted(t, item->user_name);
            put(t, " internal=");
            put_quoted(t, item->internal_name);
            put(t, " ");
            put_data(t, item->value);
            put(t, "\n");
        }
        break;
    case OBJ_URL:
        put(t, "url name=");
        put_quoted(t, a->name);
        put_class(t, a);
        put(t, " links=%d\n", a->items.count);
        for (i = 0; i < a->items.count; i++) {
            const struct url_item *item = a->items.items[i];
            indent(t, depth + 1);
            put(t, "link name=");
            put_quoted(t, item->name);
            put(t, " url=");
            put_quoted(t, item->url);
            put(t, "\n");
        }
        break;
    case OBJ_NAT64:
        put(t, "id name=");
        put_quoted(t, a->name);
        put_class(t, a);
        put(t, " value=%llu stable=%s\n", (unsigned long long)a->nat64, a->stable_id ? "yes" : "no");
        break;
    default:
        put(t, "attribute kind=%d\n", a->h.kind);
        break;
    }
}

/* Bumped by each write, so a node that stands under several parents (shared geometry) is
 * written in full once and then only named. */
static unsigned g_write_generation;

static void write_node(struct text *t, const struct node *n, int depth)
{
    bool any = false;
    int i;
    indent(t, depth);
    if (n->written == g_write_generation) {
        put(t, "%s name=", n->h.kind == OBJ_GROUP ? "group" : "geometry");
        put_quoted(t, n->name);
        put(t, " shared (written above)\n");
        return;
    }
    ((struct node *)n)->written = g_write_generation;
    put(t, "%s name=", n->h.kind == OBJ_GROUP ? "group" : "geometry");
    put_quoted(t, n->name);
    put(t, " class=");
    put_quoted(t, n->user_class);
    put(t, " internal=");
    put_quoted(t, n->internal_class);
    put(t, " flags=");
#define FLAG(on, word) do { if (on) { put(t, "%s%s", any ? "," : "", word); any = true; } } while (0)
    FLAG(n->hidden, "hidden");
    FLAG(n->composite, "composite");
    FLAG(n->insert, "insert");
    FLAG(n->layer, "layer");
    FLAG(n->collection, "collection");
#undef FLAG
    put(t, "%s\n", any ? "" : "none");
    if (n->guid) {
        indent(t, depth + 1);
        put(t, "guid ");
        put_guid(t, n->guid->bytes);
        put(t, "\n");
    }
    for (i = 0; i < n->attrs.count; i++)
        write_attribute(t, n->attrs.items[i], depth + 1);
    for (i = 0; i < n->streams.count; i++) {
        const struct stream *s = n->streams.items[i];
        indent(t, depth + 1);
        put(t, "stream %d: triangles=%ld lines=%ld points=%ld vertices=%ld runs=%ld",
            s->index, s->triangles, s->lines, s->points, s->vertices, s->runs);
        if (s->has_bounds) {
            put(t, " bounds=");
            put_vector(t, s->min);
            put(t, "-");
            put_vector(t, s->max);
        }
        put(t, "%s\n", s->open ? " (not closed)" : "");
    }
    for (i = 0; i < n->children.count; i++)
        write_node(t, n->children.items[i], depth + 1);
}

static void write_view(struct text *t, const struct view *v, const struct scene *s, int depth)
{
    int i;
    indent(t, depth);
    put(t, "%s name=", v->h.kind == OBJ_FOLDER ? "folder" : "view");
    put_quoted(t, v->name);
    if (v == s->current)
        put(t, " current");
    if (v->h.kind == OBJ_FOLDER) {
        put(t, " views=%d\n", v->items.count);
        for (i = 0; i < v->items.count; i++)
            write_view(t, v->items.items[i], s, depth + 1);
        return;
    }
    if (v->has_position) {
        put(t, " position=");
        put_vector(t, v->position);
    }
    if (v->has_direction) {
        put(t, " direction=");
        put_vector(t, v->direction);
    }
    if (v->has_up) {
        put(t, " up=");
        put_vector(t, v->up);
    }
    if (v->projection == 0)
        put(t, " projection=orthographic");
    else if (v->projection == 1)
        put(t, " projection=perspective");
    else if (v->projection != -1)
        put(t, " projection=%d", v->projection);
    put(t, "\n");
}

typedef bool (*progress_callback)(double fraction, void *user_data);

/* Share of the progress given to building the text; the rest is for putting the file in place. */
#define BUILD_SHARE 0.9

/* Builds the whole text in memory, reporting progress after each top-level node. Returns false
 * when the callback asks to stop. */
static bool build_text(struct text *t, const struct scene *s, progress_callback callback, void *user_data)
{
    int i;
    put(t, "# scene written by the nwcapi stand-in (readable text, not the real scene format)\n");
    if (s->units == NWC_LINEAR_UNITS_FEET)
        put(t, "units: feet\n");
    else if (s->units >= 0)
        put(t, "units: %d\n", s->units);
    else
        put(t, "units: not set\n");
    if (s->has_up) {
        put(t, "up: ");
        put_vector(t, s->up);
        put(t, "\n");
    } else {
        put(t, "up: not set\n");
    }
    put(t, "environment: ");
    if (!s->environments.count)
        put(t, "none");
    for (i = 0; i < s->environments.count; i++) {
        put(t, i ? ", " : "");
        put_asset(t, s->environments.items[i]);
    }
    put(t, "\n");
    put(t, "scene attributes: %d\n", s->attrs.count);
    for (i = 0; i < s->attrs.count; i++)
        write_attribute(t, s->attrs.items[i], 1);
    put(t, "nodes: %d\n", s->nodes.count);
    for (i = 0; i < s->nodes.count; i++) {
        write_node(t, s->nodes.items[i], 0);
        if (callback && !callback(BUILD_SHARE * (i + 1) / s->nodes.count, user_data))
            return false;
    }
    put(t, "views: %d\n", s->views.count);
    for (i = 0; i < s->views.count; i++)
        write_view(t, s->views.items[i], s, 1);
    put(t, "current view: ");
    if (s->current)
        put_quoted(t, s->current->name);
    else
        put(t, "none");
    put(t, "\n");
    return true;
}

int LiNwcSceneWrite(void *scene, const utf16_t *path, void *callback, void *user_data)
{
    struct scene *s = AS_SCENE(scene, "LiNwcSceneWrite");
    progress_callback report = (progress_callback)callback;
    struct text t = { NULL, 0, 0, false };
    char *target, *temporary;
    size_t temporary_size;
    FILE *file;
    int status = NWC_WRITE_OK;
    bool written;

    if (!s || !path || !path[0])
        return NWC_WRITE_BAD_ARGUMENT;
    g_write_generation++;
    if (!build_text(&t, s, report, user_data)) {
        free(t.p);
        return NWC_WRITE_CANCELLED;
    }
    if (t.failed) {
        free(t.p);
        return NWC_WRITE_OUT_OF_MEMORY;
    }

    /* The text goes to a temporary file beside the target, which is renamed into place only
     * once it is complete, so a failed or cancelled write leaves no file at the path. */
    target = utf16_to_utf8(path);
    temporary_size = strlen(target) + 32;
    temporary = xcalloc(temporary_size, 1);
    snprintf(temporary, temporary_size, "%s.%ld.partial", target, (long)getpid());
    file = fopen(temporary, "wb");
    if (!file) {
        status = NWC_WRITE_CANNOT_CREATE;
    } else {
        written = fwrite(t.p, 1, t.length, file) == t.length;
        if (fclose(file) != 0)
            written = false;
        if (!written)
            status = NWC_WRITE_IO_ERROR;
        else if (report && !report(1.0, user_data))
            status = NWC_WRITE_CANCELLED;
        else if (rename(temporary, target) != 0)
            status = NWC_WRITE_CANNOT_CREATE;
        if (status != NWC_WRITE_OK)
            remove(temporary);
    }
    free(temporary);
    free(target);
    free(t.p);
    return status;
}

/* Writes a short UTF-16 text for the status (at most 255 characters and a NUL) into buffer and
 * returns buffer. */
utf16_t *LiNwcSceneGetWriteStatusErrorMessage(int status, utf16_t *buffer)
{
    char text[256];
    const char *message;
    size_t i;
    if (!buffer)
        return NULL;
    switch (status) {
    case NWC_WRITE_OK: message = "The scene was written."; break;
    case NWC_WRITE_CANCELLED: message = "The write was cancelled; no file was written."; break;
    case NWC_WRITE_CANNOT_CREATE: message = "The file could not be created at the given path."; break;
    case NWC_WRITE_IO_ERROR: message = "The file could not be written."; break;
    case NWC_WRITE_BAD_ARGUMENT: message = "No scene or no file path was given."; break;
    case NWC_WRITE_OUT_OF_MEMORY: message = "There was not enough memory to write the scene."; break;
    default:
        snprintf(text, sizeof text, "Unknown write status %d.", status);
        message = text;
        break;
    }
    for (i = 0; message[i] && i < 255; i++)
        buffer[i] = (utf16_t)(unsigned char)message[i];
    buffer[i] = 0;
    return buffer;
}

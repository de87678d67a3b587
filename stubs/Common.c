/* Stand-in for the native engine behind src/Module.cs: things with a reference count and a source,
   stacks and arrays of them. It evaluates no language; strlen comes from the C library. */
#include <stdlib.h>
#include <string.h>

typedef struct { int refs; unsigned line, column; char *file; } Thing;
typedef struct { Thing **items; size_t count; } Things;

unsigned wcslen(const unsigned short *s)
{
	unsigned n = 0;
	while (s[n]) n++;
	return n;
}

Thing *EvaluateCode(const char *code, void *scope, Things *a, Things *b, Thing *t)
{
	Thing *thing = calloc(1, sizeof(Thing));
	thing->refs = 1;
	return thing;
}

void SetThingSource(Thing *t, unsigned line, unsigned column, const char *file)
{
	t->line = line;
	t->column = column;
	free(t->file);
	t->file = file ? strdup(file) : NULL;
}

void ReleaseThing(Thing *t)
{
	if (--t->refs == 0)
	{
		free(t->file);
		free(t);
	}
}

void PushThing(Things *s, Thing *t)
{
	s->items = realloc(s->items, (s->count + 1) * sizeof(Thing *));
	s->items[s->count++] = t;
	t->refs++;
}

Things *CreateCThingStack(void *memory)
{
	return calloc(1, sizeof(Things));
}

Things *ConstructThingArray(Things *a)
{
	a->items = NULL;
	a->count = 0;
	return a;
}

void FillWithStack(Things *a, Things *s)
{
	for (size_t i = 0; i < s->count; i++)
		PushThing(a, s->items[i]);
}

void ReleaseAll(Things *a)
{
	while (a->count)
		ReleaseThing(a->items[--a->count]);
}

void DestroyThingArray(Things *a)
{
	ReleaseAll(a);
	free(a->items);
	a->items = NULL;
}

void DestroyThingStack(Things *s)
{
	DestroyThingArray(s);
	free(s);
}

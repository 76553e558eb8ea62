/* Stand-in for the Windows profile functions GetPrivateProfileString and WritePrivateProfileString
   of kernel32, which Linux lacks. The build makes libkernel32.so from it beside App.exe, where Mono
   looks for DllImport("kernel32"). Each function has the form that AboutForm declares; strings
   arrive as UTF-8. Section and key names are compared without regard to case. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *text)
{
	char *end;
	while (isspace((unsigned char)*text))
		text++;
	end = text + strlen(text);
	while (end > text && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return text;
}

/* The whole file as one string, or NULL when it can't be read. */
static char *readFile(const char *file)
{
	FILE *stream = fopen(file, "rb");
	char *text;
	long length;
	if (stream == NULL)
		return NULL;
	fseek(stream, 0, SEEK_END);
	length = ftell(stream);
	rewind(stream);
	text = malloc(length + 1);
	text[fread(text, 1, length, stream)] = '\0';
	fclose(stream);
	return text;
}

/* Looks for key in [section]. Returns 2 with *line and *next at the key's line and the line after
   it, 1 with both at the end of the section's last line when only the section is there, else 0.
   With value not NULL, a found key's value is copied there (at most size - 1 bytes). */
static int find(char *text, const char *section, const char *key, char **line, char **next, char *value, int size)
{
	int inSection = 0, found = 0;
	char *start = text;
	while (*start != '\0')
	{
		char *end = strchr(start, '\n');
		char *after = end != NULL ? end + 1 : start + strlen(start);
		char *copy = strndup(start, after - start);
		char *content = trim(copy);
		char *mark = content[0] == '[' ? strrchr(content, ']') : strchr(content, '=');
		if (content[0] == '[' && mark != NULL)
		{
			*mark = '\0';
			inSection = strcasecmp(trim(content + 1), section) == 0;
		}
		else if (inSection && mark != NULL)
		{
			*mark = '\0';
			if (strcasecmp(trim(content), key) == 0)
			{
				if (value != NULL)
				{
					strncpy(value, trim(mark + 1), size - 1);
					value[size - 1] = '\0';
				}
				*line = start;
				*next = after;
				free(copy);
				return 2;
			}
		}
		if (inSection && *content != '\0')
		{
			found = 1;
			*line = *next = after;
		}
		free(copy);
		start = after;
	}
	return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *fallback, char *buffer, int size, const char *file)
{
	char *text = readFile(file), *line, *next;
	if (size <= 0)
		return 0;
	if (text == NULL || find(text, section, key, &line, &next, buffer, size) != 2)
	{
		strncpy(buffer, fallback != NULL ? fallback : "", size - 1);
		buffer[size - 1] = '\0';
	}
	free(text);
	return (int)strlen(buffer);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	char *text = readFile(file), *line, *next;
	int found;
	FILE *stream;
	if (text == NULL)
		text = strdup("");
	found = find(text, section, key, &line, &next, NULL, 0);
	stream = fopen(file, "wb");
	if (stream == NULL)
	{
		free(text);
		return 0;
	}
	if (found == 0)
	{
		line = next = text + strlen(text);
		fprintf(stream, "%s%s[%s]\n", text, line > text && line[-1] != '\n' ? "\n" : "", section);
	}
	else
	{
		fwrite(text, 1, line - text, stream);
		if (line > text && line[-1] != '\n')
			fputc('\n', stream);
	}
	fprintf(stream, "%s=%s\n%s", key, value, next);
	fclose(stream);
	free(text);
	return 1;
}

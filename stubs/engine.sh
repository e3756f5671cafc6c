#!/bin/sh
# Stand-in for the program's external page renderer, which is not available here. It hands on to
# Debian's wkhtmltoimage (package wkhtmltopdf): renders the page ($1) with WebKit into the image ($2),
# in the format of its extension, and exits non-zero on failure. No display is needed.
QT_QPA_PLATFORM=offscreen exec wkhtmltoimage --quiet "$1" "$2"

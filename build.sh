#!/bin/bash
# Compiles the sign-in stand-in (stubs/) into the Bin folder of the site (SITE, default src); the pages and App_Code are
# compiled by the web server when they are first asked for.
set -e
cd "$(dirname "$0")"
mkdir -p "${SITE:-src}/Bin"
mcs -target:library -out:"${SITE:-src}/Bin/EvreTix.Stubs.dll" stubs/*.cs

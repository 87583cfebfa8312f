#!/bin/sh
# The installer of ParticleTool 1.0, the content server stand-in's sample tool. There is no tool to
# put in place: it records that it ran, in ParticleTool-1.0.sh.installed beside itself, and says so.
echo "ParticleTool 1.0 installed" > "$0.installed"
echo "ParticleTool 1.0 installed"

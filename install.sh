#!/bin/sh
# Installs the Debian packages that building and running Deep need.
set -e
[ "$(id -u)" = 0 ] || SUDO=sudo
$SUDO apt-get update
DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete xvfb xauth gcc make libsqlite3-dev

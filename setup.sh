#!/usr/bin/env bash
# Installs and starts what the dialog needs on a new Debian machine: Mono, Xvfb, CUPS with its PDF
# printer (the stand-in for a real one), and the tools that read what it prints.
# Safe to run again.
set -e
pkgs="mono-devel xvfb xauth cups printer-driver-cups-pdf poppler-utils ghostscript"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $pkgs
fi
running() { lpstat -r 2>/dev/null | grep -qx 'scheduler is running'; }
if ! running; then
	/usr/sbin/cupsd
	for i in $(seq 1 40); do running && break; sleep 0.5; done
fi
if ! lpstat -d 2>/dev/null | grep -q ':'; then
	lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
	lpadmin -d PDF
fi

#!/usr/bin/env bash
# Printer stand-in: these machines have no printer, so printing goes to a CUPS queue with the
# cups-pdf backend, which writes every job as a PDF file (by default into ~/PDF of the user who
# printed; see "Out" in /etc/cups/cups-pdf.conf).
# This script installs what is missing (cups, cups-client, printer-driver-cups-pdf), starts cupsd
# if it is not running, and adds the queue "PDF" (made the default printer) if it does not exist.
# Run it as root (or with sudo) before starting the program or the tests.
set -e
QUEUE="${EVVO_PRINTER_QUEUE:-PDF}"
SUDO=""
if [ "$(id -u)" != "0" ]; then SUDO="sudo"; fi

need=""
for p in cups cups-client printer-driver-cups-pdf; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  export DEBIAN_FRONTEND=noninteractive
  $SUDO apt-get update -qq
  $SUDO apt-get install -y -qq $need
fi

# cupsd: started here when no scheduler answers (containers have no service manager).
running() { lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
if ! running; then
  $SUDO mkdir -p /run/cups
  $SUDO cupsd
  for i in $(seq 1 50); do
    running && break
    sleep 0.2
  done
fi

if ! lpstat -p "$QUEUE" >/dev/null 2>&1; then
  ppd=""
  for f in /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd /usr/share/ppd/cups-pdf/CUPS-PDF.ppd /usr/share/cups/model/CUPS-PDF_opt.ppd; do
    if [ -f "$f" ]; then ppd="$f"; break; fi
  done
  if [ -n "$ppd" ]; then
    $SUDO lpadmin -p "$QUEUE" -v cups-pdf:/ -E -P "$ppd"
  else
    $SUDO lpadmin -p "$QUEUE" -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
  fi
fi
$SUDO cupsenable "$QUEUE" >/dev/null 2>&1 || true
$SUDO cupsaccept "$QUEUE" >/dev/null 2>&1 || true
$SUDO lpadmin -d "$QUEUE"
lpstat -d

#!/bin/bash
# Stand-in for the printer: starts CUPS with the cups-pdf virtual printer "PDF" as the default queue,
# so that printing writes the pages as a PDF (under ~/PDF). Safe to run twice.
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 30); do
    lpstat -r >/dev/null 2>&1 && break
    sleep 1
done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF

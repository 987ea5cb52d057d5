#!/bin/sh
# Stand-in for the external updater ATW_FTP.exe that CommonModule.Run_VRFFTP starts with the
# name of its argument file (ATWArg.xml beside the program). It only records that name and the
# file's contents in ATW_FTP.record beside itself. The tests copy it beside the program as
# ATW_FTP.exe (Mono starts it as a script).
cd "$(dirname "$0")" && { echo "$1"; cat "$1"; } > ATW_FTP.tmp && mv ATW_FTP.tmp ATW_FTP.record

# Sourced by test.sh and run.sh: installs what a clean machine lacks and gives the programs a screen.
missing=""
for pair in mono:mono-complete Xvfb:xvfb gcc:gcc cupsd:cups lpadmin:cups-client; do
  command -v "${pair%%:*}" >/dev/null 2>&1 || missing="$missing ${pair#*:}"
done
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || ls /usr/lib/*/libgdiplus.so* >/dev/null 2>&1 || missing="$missing libgdiplus"
if [ -n "$missing" ]; then
  apt-get update -qq >/dev/null && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
# Mono prints, and even previews, only where a printer is installed: a CUPS printer that prints to a file
if ! lpstat -p FilePrinter >/dev/null 2>&1; then
  grep -q '^FileDevice Yes' /etc/cups/cups-files.conf || echo 'FileDevice Yes' >> /etc/cups/cups-files.conf
  lpstat -r 2>/dev/null | grep -q "is running" || cupsd
  for _ in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
  lpadmin -p FilePrinter -E -v "file:///tmp/FilePrinter.ps" -m drv:///sample.drv/generic.ppd 2>/dev/null && lpadmin -d FilePrinter
fi
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:${XVFB_DISPLAY:-97}
  # a dead Xvfb leaves its lock and socket behind: start one unless the lock's process lives
  xpid=$(tr -d ' ' 2>/dev/null < "/tmp/.X${DISPLAY#:}-lock")
  if [ -z "$xpid" ] || ! kill -0 "$xpid" 2>/dev/null; then
    rm -f "/tmp/.X${DISPLAY#:}-lock" "/tmp/.X11-unix/X${DISPLAY#:}"
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    for _ in 1 2 3 4 5 6 7 8 9 10; do [ -e "/tmp/.X11-unix/X${DISPLAY#:}" ] && break; sleep 0.5; done
  fi
fi

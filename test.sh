set -e
trap 'kill $(jobs -p) 2>/dev/null' EXIT
dotnet build -o bin -v q
t=${TMPDIR:-/tmp}/GPPService
mono bin/cue.exe start
test -f $t
mono bin/cue.exe stop
test ! -f $t
mono bin/cue.exe service &
sleep 3
echo port=80000 >/dev/udp/localhost/8421
echo port=8000 >/dev/udp/localhost/8421
sleep 1
test $(<bin/config.txt) = port=8000
mono bin/cue.exe config &
sleep 5
xwininfo -root -tree | grep '"GPP Remote Server"'

#!/bin/bash
# Netezza host stand-in for the tests: the /nz/kit paths the Netezza part uses over SSH (nzsql,
# nzstats, nzudxcompile with the UDX API headers it compiles against, planshist), plain scripts over the
# local PostgreSQL and the host's g++. Idempotent.
set -e
D=$(cd "$(dirname "$0")" && pwd)
mkdir -p /nz/kit/bin/adm /nz/kit/sys/include /nz/kit/log/planshist/current
install -m 755 "$D/nzhost/nzsql" "$D/nzhost/nzstats" /nz/kit/bin/
install -m 755 "$D/nzhost/nzudxcompile" /nz/kit/bin/adm/
install -m 644 "$D/nzhost/include/udxinc.h" "$D/nzhost/include/udxhelpers.h" /nz/kit/sys/include/
# One plan of plan ID 4242 as the appliance keeps it: the plan file and a snippet's C++ source
mkdir -p /nz/kit/log/planshist/current/4242
cp "$D/nzhost/4242.pln" /nz/kit/log/planshist/current/4242/4242.pln
printf '// snippet 1 of plan 4242\nint main() { return 0; }\n' > /nz/kit/log/planshist/current/4242/4242_1.cpp
chmod -R a+rX /nz

#!/bin/sh
# Starts the built launcher as a user does, in a bundle folder and in an empty one, and checks its three jobs.
root=$(cd "$(dirname "$0")/.." && pwd)
passed=0 failed=0
check() {
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: got '$2', wanted '$3'"; fi
}

bundle=$(mktemp -d)
cp -r "$root/bin/." "$root/stubs/." "$bundle/"
cd "$bundle" && mono DolOneClic.exe >launcher.out 2>launcher.err
for i in $(seq 60); do [ -S mysql/data/mysqld.sock ] && break; sleep 1; done
check "job 1, database server on the bundle's data folder" "$(mariadb -S mysql/data/mysqld.sock -N -e 'select @@datadir')" "$bundle/mysql/data/"
check "job 2, game server started in the bundle folder" "$(grep dolserver launcher.out)" "dolserver started in $bundle"
server=$(cat mysql/data/*.pid) && kill "$server"
for i in $(seq 60); do kill -0 "$server" 2>/dev/null || break; sleep 1; done

empty=$(mktemp -d)
cp "$root/bin/DolOneClic.exe" "$empty/"
check "job 3, a failed start prints the folder tried" "$(cd "$empty" && mono DolOneClic.exe)" "$empty"

rm -rf "$bundle" "$empty"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]

#!/usr/bin/env bash
# The member site's commands: ./site.sh test | start | stop
#   test   installs what is missing, builds, starts the site on the test data, runs tests/
#   start  installs what is missing, builds, loads db/schema.sql and db/seed.sql, serves src/
#          on http://127.0.0.1:8080/ (nginx in front of fastcgi-mono-server4)
#          with a mail server that prints each mail into .run/mail.log
#   stop   stops nginx, fastcgi-mono-server4 and the mail server
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
export MONO_IOMAP=all

install() {
    local need="" pkg
    for pkg in mono-complete mono-fastcgi-server4 nginx-light postgresql unixodbc odbc-postgresql python3 curl; do
        dpkg -s "$pkg" >/dev/null 2>&1 || need="$need $pkg"
    done
    if [ -n "$need" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
    fi
}

build() {
    mkdir -p src/bin
    mcs -nologo -target:library -r:System.Data -out:src/bin/OleDbStub.dll stubs/*.cs
}

# database: drops and loads the site's database from db/ and the files given
database() {
    pg_lsclusters -h | grep -q . || pg_createcluster "$(ls /usr/lib/postgresql | tail -n 1)" main
    service postgresql start >/dev/null
    until su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1; do sleep 1; done
    su postgres -c "psql -q" <<'SQL'
DROP DATABASE IF EXISTS lottery WITH (FORCE);
DROP ROLE IF EXISTS lottery;
CREATE ROLE lottery LOGIN PASSWORD 'lottery';
CREATE DATABASE lottery OWNER lottery ENCODING 'UTF8' TEMPLATE template0;
SQL
    local file
    for file in db/schema.sql db/seed.sql "$@"; do
        PGPASSWORD=lottery psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U lottery lottery -f "$file" >/dev/null
    done
}

stop() {
    pkill -f "nginx -c .*/\.run/nginx\.conf" || true
    pkill -f fastcgi-mono-server4 || true
    pkill -f "smtpd -n -c DebuggingServer" || true
    sleep 1
}

serve() {
    mkdir -p "$RUN"
    cat >"$RUN/nginx.conf" <<EOF
user root;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
    nohup python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:25 >"$RUN/mail.log" 2>&1 &
    nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 >"$RUN/mono.log" 2>&1 &
    nginx -c "$RUN/nginx.conf"
    local i
    for i in $(seq 120); do
        curl -sf -o /dev/null http://127.0.0.1:8080/WebUpdateNet.aspx && return 0
        sleep 1
    done
    echo "the site did not answer; see $RUN/mono.log" >&2
    return 1
}

case "$1" in
    test)
        install; build; stop
        database tests/data.sql
        serve
        SITE_ROOT=$ROOT/src MAIL_LOG=$RUN/mail.log dotnet test tests
        ;;
    start) install; build; stop; database; serve; echo "serving http://127.0.0.1:8080/" ;;
    stop) stop ;;
    *) echo "usage: $0 test | start | stop" >&2; exit 2 ;;
esac

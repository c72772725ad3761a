#!/usr/bin/env bash
# Builds and serves the syllabus site on this machine.
#   bash run.sh start   installs what the site needs, loads the database where there is none, builds stubs/ and serves the site
#   bash run.sh test    the same, but loads the database anew, then runs the tests in tests/ against the running site
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
SITE=$ROOT/src/DORVONIASyllabus/valsaraUniversitySyllabus
PORT=${SITE_PORT:-8080}
RUN=/tmp/syllabus-site
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

install_packages() {
  if ! dpkg -s mono-complete mono-fastcgi-server4 nginx-light mariadb-server >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light mariadb-server
  fi
  (cd "$SITE" && npm install --no-audit --no-fund)
}

load_database() {
  mariadb-admin ping >/dev/null 2>&1 || service mariadb start
  # start keeps the database that the site has saved into; test, or a machine without it, loads it with the sample data.
  if [ "$1" = test ] || ! mariadb -e "USE MELSARIXCampus" 2>/dev/null; then
    mariadb < "$ROOT/src/DORVONIASyllabus/MELSARIXCampus.sql"
    mariadb < "$ROOT/src/DORVONIASyllabus/SampleData.sql"
  fi
  mariadb -e "CREATE USER IF NOT EXISTS 'syllabus'@'localhost' IDENTIFIED BY 'syllabus';
    GRANT ALL ON MELSARIXCampus.* TO 'syllabus'@'localhost';"
}

build_stubs() {
  for project in stubs/*/*.csproj; do
    dotnet build "$project" -nologo -v q
  done
}

serve_site() {
  mkdir -p "$RUN" "$SITE/SyllabusQuestionBank"
  pkill -f fastcgi-mono-server4 || true
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  sleep 1
  # The site writes question-bank files below its own folder, so the server runs from there.
  (cd "$SITE" && exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 </dev/null >"$RUN/mono.log" 2>&1) &
  cat >"$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
  nginx -c "$RUN/nginx.conf" </dev/null >>"$RUN/nginx-error.log" 2>&1
  for _ in $(seq 1 120); do
    if curl -sf -o /dev/null "http://127.0.0.1:$PORT/SYVINORHome.aspx"; then
      echo "The site is served at http://127.0.0.1:$PORT/"
      return 0
    fi
    sleep 1
  done
  echo "The site did not answer; see $RUN/mono.log" >&2
  return 1
}

case "${1:-}" in
  start|test)
    install_packages
    load_database "$1"
    build_stubs
    serve_site
    if [ "$1" = test ]; then
      SITE_URL="http://127.0.0.1:$PORT/" dotnet test tests/SyllabusSite.Tests -nologo
    fi
    ;;
  *)
    echo "usage: bash run.sh start|test" >&2
    exit 2
    ;;
esac

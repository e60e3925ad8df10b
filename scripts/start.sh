#!/usr/bin/env bash
# Starts the site and all it needs: PostgreSQL with db/helpdesk.sql loaded, an SMTP server that keeps
# each mail in run/mail (a Maildir), fastcgi-mono-server4 and nginx. Run scripts/setup.sh first.
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p run/mail/tmp run/mail/new run/mail/cur
for pidfile in run/*.pid; do
    [ -e "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
done
pg_ctlcluster 15 main start 2>/dev/null || true
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='helpdesk'")" = 1 ] || sql "CREATE ROLE helpdesk LOGIN PASSWORD 'helpdesk'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='helpdesk'")" = 1 ] || sql "CREATE DATABASE helpdesk OWNER helpdesk"
PGPASSWORD=helpdesk psql -h 127.0.0.1 -U helpdesk -d helpdesk -q -v ON_ERROR_STOP=1 -f db/helpdesk.sql
setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox run/mail >run/smtp.log 2>&1 &
echo $! >run/smtp.pid
setsid fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >run/fastcgi.log 2>&1 &
echo $! >run/fastcgi.pid
sleep 1
nginx -p "$PWD/" -c deploy/nginx.conf
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Admin/TicketsAdmin/AdminViewTicket?ticketid=1 && break
    sleep 1
done
echo "The site is at http://127.0.0.1:8080/"

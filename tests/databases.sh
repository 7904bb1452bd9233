#!/bin/sh
# Starts PostgreSQL and MariaDB on this machine and makes the database and user that the
# connection tests use: database scaletest, user scaletest, password scaletest.
set -e
service postgresql start
service mariadb start
for i in $(seq 30); do pg_isready -q && break; sleep 1; done
su postgres -c "psql -v ON_ERROR_STOP=1" <<'SQL'
DO $$ BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'scaletest') THEN
    CREATE ROLE scaletest LOGIN PASSWORD 'scaletest';
  END IF;
END $$;
SQL
su postgres -c "psql -tc \"SELECT 1 FROM pg_database WHERE datname = 'scaletest'\"" | grep -q 1 ||
    su postgres -c "createdb -O scaletest scaletest"
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS scaletest;
CREATE USER IF NOT EXISTS 'scaletest'@'localhost' IDENTIFIED BY 'scaletest';
CREATE USER IF NOT EXISTS 'scaletest'@'127.0.0.1' IDENTIFIED BY 'scaletest';
GRANT ALL ON scaletest.* TO 'scaletest'@'localhost';
GRANT ALL ON scaletest.* TO 'scaletest'@'127.0.0.1';
SQL

#!/usr/bin/env bash
# Instala MariaDB si falta, lo arranca, crea la base DA y su usuario, y carga el esquema desde cero
set -e
cd "$(dirname "$0")"
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server > /dev/null
fi
mariadb -e 'SELECT 1' > /dev/null 2>&1 || service mariadb start
mariadb -e "DROP DATABASE IF EXISTS DA; CREATE DATABASE DA;
    CREATE USER IF NOT EXISTS 'da'@'localhost' IDENTIFIED BY 'da'; GRANT ALL ON DA.* TO 'da'@'localhost';"
mariadb DA < esquema.sql

#!/bin/sh
# Installs what the portal needs and builds it into src/Manage/Portal/bin.
set -e
cd "$(dirname "$0")"
apt-get update -qq
apt-get install -y -qq postgresql nginx-light mono-fastcgi-server4 mono-mcs libmono-system-web-mvc3.0-cil >/dev/null
npm install --no-audit --no-fund
# The front-end files, at the URLs the page names
cd node_modules; W=../src/Manage/Portal; P=$W/assets/global/plugins
mkdir -p $P $W/Assets/global/plugins $W/scripts/dialog $W/scripts/pagination
cp -rT bootstrap/dist $P/bootstrap
cp -rT font-awesome $P/font-awesome
cp -rT layui-src/dist $W/Assets/global/plugins/layui
cp jquery/dist/jquery.min.js $W/scripts/jquery-1.10.2.min.js
cp art-dialog/dist/dialog-plus.js $W/scripts/dialog/dialog-plus-min.js
cp art-dialog/css/dialog.css $W/scripts/dialog/ui-dialog.css
cp jquery-pagination/jquery.pagination.js $W/scripts/pagination/
dotnet build $W

#!/usr/bin/env bash
# Installs what the site needs (Debian packages, npm and NuGet packages), builds it
# and lays the front-end files into the web root (src/).
set -euo pipefail
cd "$(dirname "$0")/.."
packages="mono-devel mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil postgresql python3-aiosmtpd chromium"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi
npm ci --no-audit --no-fund
dotnet build src/HelpDesk.csproj -nologo -v quiet
mkdir -p src/assets/css src/assets/js src/Scripts/ckfinder
cp node_modules/select2/dist/css/select2.min.css node_modules/bootstrap/dist/css/bootstrap.min.css src/assets/css/
cp node_modules/bootstrap-tagsinput/dist/bootstrap-tagsinput.css src/assets/css/tagsinput.css
cp node_modules/select2/dist/js/select2.min.js node_modules/dompurify/dist/purify.min.js src/assets/js/
cp node_modules/bootstrap-tagsinput/dist/bootstrap-tagsinput.js src/assets/js/tagsinput.js
cp node_modules/jquery/dist/jquery.min.js node_modules/bootstrap/dist/js/bootstrap.bundle.min.js src/Scripts/
rm -rf src/Scripts/ckeditor && cp -r node_modules/ckeditor4 src/Scripts/ckeditor
cp stubs/ckfinder/ckfinder.js src/Scripts/ckfinder/

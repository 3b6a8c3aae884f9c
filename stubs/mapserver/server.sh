#!/bin/bash
# Starts (start) or stops (stop) the local WFS/WMS server used by the tests and the shipped
# server lists: MapServer (Debian cgi-mapserver) behind lighttpd, bound to 127.0.0.1.
# The port is the ZWGEO_MAPSERVER_PORT setting (8081 by default). /mapserv serves the mapfile;
# /capped serves the same with at most 500 features a WFS page, as servers that cap their pages do.
DIR="$(cd "$(dirname "$0")" && pwd)"
PORT="${ZWGEO_MAPSERVER_PORT:-8081}"
RUN=/tmp/zwgeo-mapserver
case "$1" in
start)
    mkdir -p "$RUN"
    # points.geojson: a grid of points, more than one WFS page (WFS_Client asks for 1000)
    python3 - "$RUN/points.geojson" <<'PY'
import json, sys
f = [{"type": "Feature", "properties": {"id": i, "name": "p%d" % i},
      "geometry": {"type": "Point", "coordinates": [19 + (i % 50) * 0.02, 51 + (i // 50) * 0.02]}}
     for i in range(1500)]
json.dump({"type": "FeatureCollection", "features": f}, open(sys.argv[1], "w"))
PY
    sed "s#@DIR@#$DIR#g; s#@RUN@#$RUN#g" "$DIR/zwgeo.map" > "$RUN/zwgeo.map"
    sed 's#"wfs_compute_number_matched" "true"#& "wfs_maxfeatures" "500"#' "$RUN/zwgeo.map" > "$RUN/capped.map"
    for m in mapserver:zwgeo capped:capped; do
        printf 'CONFIG\n  ENV\n    MS_MAPFILE "%s"\n  END\nEND\n' "$RUN/${m#*:}.map" > "$RUN/${m%:*}.conf"
    done
    cat > "$RUN/lighttpd.conf" <<CONF
server.modules = ("mod_alias", "mod_cgi", "mod_setenv")
server.bind = "127.0.0.1"
server.port = $PORT
server.document-root = "$RUN"
server.pid-file = "$RUN/lighttpd.pid"
server.errorlog = "$RUN/error.log"
alias.url = ("/mapserv" => "/usr/lib/cgi-bin/mapserv", "/capped" => "/usr/lib/cgi-bin/mapserv")
cgi.assign = ("mapserv" => "")
setenv.add-environment = ("MAPSERVER_CONFIG_FILE" => "$RUN/mapserver.conf")
\$HTTP["url"] =~ "^/capped" { setenv.add-environment = ("MAPSERVER_CONFIG_FILE" => "$RUN/capped.conf") }
CONF
    "$0" stop
    lighttpd -f "$RUN/lighttpd.conf"
    for i in $(seq 50); do
        curl -sf "http://127.0.0.1:$PORT/mapserv?SERVICE=WMS&REQUEST=GetCapabilities" >/dev/null && exit 0
        sleep 0.2
    done
    echo "MapServer did not answer on 127.0.0.1:$PORT" >&2; exit 1 ;;
stop)
    [ -f "$RUN/lighttpd.pid" ] && kill "$(cat "$RUN/lighttpd.pid")" 2>/dev/null
    rm -f "$RUN/lighttpd.pid"; exit 0 ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

#!/usr/bin/env python3
"""Stand-in for the IPTV provider's player_api.php web API and its media paths, and for the
maker's version service (/api/version). Serves stubs/catalog.json on 127.0.0.1.
Start: python3 stubs/server.py --port 8080 [--version 9.9.9]  (--version announces another VerAdi)."""
import argparse, json, os, re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
ACTIONS = {
    'get_live_categories': ('live_categories', None), 'get_vod_categories': ('vod_categories', None),
    'get_series_categories': ('series_categories', None), 'get_live_streams': ('live_streams', 'category_id'),
    'get_vod_streams': ('vod_streams', 'category_id'), 'get_series': ('series', 'category_id'),
}
MEDIA = re.compile(r'^/(live|movie|series)/([^/]+)/([^/]+)/([^/.]+)\.(\w+)$')


def public(item):
    return {k: v for k, v in item.items() if k not in ('file', 'seasons')}


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_GET(self):
        url = urlparse(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        if url.path == '/api/version':
            return self.send_json(dict(CATALOG['version'], VerAdi=ARGS.version or CATALOG['version']['VerAdi']))
        if url.path == '/player_api.php':
            if not self.authorised(query.get('username'), query.get('password')):
                return self.send_error(401)
            return self.player_api(query)
        media = MEDIA.match(url.path)
        if media:
            kind, user, password, item_id, ext = map(unquote, media.groups())
            if not self.authorised(user, password):
                return self.send_error(401)
            item = find_media(kind, item_id, ext)
            return self.send_file(item['file'], kind != 'live') if item else self.send_error(404)
        self.send_error(404)

    def authorised(self, user, password):
        return user == CATALOG['username'] and password == CATALOG['password']

    def player_api(self, query):
        action = query.get('action')
        if action in ACTIONS:
            key, by = ACTIONS[action]
            return self.send_json([public(i) for i in CATALOG[key] if by is None or i[by] == query.get(by)])
        if action == 'get_series_info':
            series = next((s for s in CATALOG['series'] if str(s['series_id']) == query.get('series_id')), None)
            if series is None:
                return self.send_json(None)
            return self.send_json({
                'seasons': [{'season_number': s['season_number']} for s in series['seasons']],
                'episodes': {str(s['season_number']): [public(e) for e in s['episodes']] for s in series['seasons']}})
        if action == 'get_vod_info':
            vod = next((v for v in CATALOG['vod_streams'] if str(v['stream_id']) == query.get('vod_id')), None)
            return self.send_json({'movie_data': public(vod)} if vod else None)
        self.send_error(400)

    def send_json(self, value):
        body = json.dumps(value).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def send_file(self, name, seekable):
        """Films and episodes answer Range requests; live is sent as an unsized, unseekable stream."""
        with open(os.path.join(HERE, 'media', name), 'rb') as f:
            data = f.read()
        if not seekable:
            self.send_response(200)
            self.send_header('Content-Type', 'video/mp2t')
            self.send_header('Connection', 'close')
            self.end_headers()
            self.close_connection = True
            return self.write(data)
        start, end = 0, len(data) - 1
        match = re.match(r'bytes=(\d*)-(\d*)$', self.headers.get('Range', ''))
        if match and match.group(1):
            start, end = int(match.group(1)), min(int(match.group(2) or end), end)
            if start > end:
                self.send_response(416)
                self.send_header('Content-Range', f'bytes */{len(data)}')
                self.send_header('Content-Length', '0')
                return self.end_headers()
            self.send_response(206)
            self.send_header('Content-Range', f'bytes {start}-{end}/{len(data)}')
        else:
            self.send_response(200)
        self.send_header('Accept-Ranges', 'bytes')
        self.send_header('Content-Type', 'video/x-matroska')
        self.send_header('Content-Length', str(end - start + 1))
        self.end_headers()
        self.write(data[start:end + 1])

    def write(self, data):
        try:
            self.wfile.write(data)
        except (BrokenPipeError, ConnectionResetError):
            pass


def find_media(kind, item_id, ext):
    if kind == 'series':
        items = [e for s in CATALOG['series'] for season in s['seasons'] for e in season['episodes']]
        key = 'id'
    else:
        items, key = CATALOG['live_streams' if kind == 'live' else 'vod_streams'], 'stream_id'
    item = next((i for i in items if str(i[key]) == item_id), None)
    if item and (kind == 'live' and ext == 'ts' or item.get('container_extension') == ext):
        return item
    return None


if __name__ == '__main__':
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=8080)
    parser.add_argument('--version', help='announce this VerAdi instead of the catalog one')
    ARGS = parser.parse_args()
    with open(os.path.join(HERE, 'catalog.json'), encoding='utf-8') as f:
        CATALOG = json.load(f)
    ThreadingHTTPServer(('127.0.0.1', ARGS.port), Handler).serve_forever()

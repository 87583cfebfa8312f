#!/usr/bin/env python3
"""Stand-in for the installer's tools server (POST /tools/download_api and the tool files).

It answers the posted tool list (form field json=<PostSystemData>) with the entries of
data/tools.json whose Type was asked for, each with a DownloadUrl on this server, and serves
those files from data/ (with Range requests, so a paused download goes on where it stopped).

    python3 stubs/ToolsServer/tools_server.py [--port 8642] [--rate BYTES_PER_SECOND]

--port 0 picks a free port. The first line printed is "listening on http://127.0.0.1:PORT".
--rate slows the file downloads down like a slow network (default: no limit).
"""
import argparse, json, os, time, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')


class Handler(BaseHTTPRequestHandler):
    rate = 0

    def reply(self, code, body, ctype='application/json; charset=utf-8'):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        if self.path != '/tools/download_api':
            return self.reply(404, b'{}')
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        try:
            posted = json.loads(urllib.parse.unquote(body.split('=', 1)[1]))
            wanted = {t['Type'].lower() for t in posted['Tools']}
        except (IndexError, ValueError, KeyError, TypeError):
            return self.reply(200, json.dumps({'Res': '0', 'Info': 'bad request', 'Tools': []}).encode())
        with open(os.path.join(DATA, 'tools.json'), encoding='utf-8') as f:
            tools = json.load(f)['Tools']
        base = 'http://%s/files/' % self.headers['Host']
        found = [dict(t, DownloadUrl=base + urllib.parse.quote(t['File'])) for t in tools if t['Type'].lower() in wanted]
        self.reply(200, json.dumps({'Res': '1', 'Info': '', 'Tools': found}).encode())

    def do_GET(self):
        name = urllib.parse.unquote(self.path[len('/files/'):]) if self.path.startswith('/files/') else ''
        path = os.path.join(DATA, os.path.basename(name))
        if not name or not os.path.isfile(path):
            return self.reply(404, b'not found', 'text/plain')
        size = os.path.getsize(path)
        start = 0
        ranged = self.headers.get('Range', '')
        if ranged.startswith('bytes='):
            start = int(ranged[6:].split('-')[0] or 0)
            if start >= size:
                return self.reply(416, b'', 'text/plain')
        self.send_response(206 if start else 200)
        self.send_header('Content-Type', 'application/octet-stream')
        self.send_header('Content-Length', str(size - start))
        if start:
            self.send_header('Content-Range', 'bytes %d-%d/%d' % (start, size - 1, size))
        self.end_headers()
        chunk = 4096
        with open(path, 'rb') as f:
            f.seek(start)
            try:
                while True:
                    data = f.read(chunk)
                    if not data:
                        break
                    self.wfile.write(data)
                    if self.rate:
                        time.sleep(len(data) / self.rate)
            except (BrokenPipeError, ConnectionResetError):
                pass


def main():
    parser = argparse.ArgumentParser(description='Stand-in tools server for the installer.')
    parser.add_argument('--port', type=int, default=8642)
    parser.add_argument('--rate', type=int, default=0, help='bytes per second for file downloads')
    args = parser.parse_args()
    Handler.rate = args.rate
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.daemon_threads = True
    print('listening on http://127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

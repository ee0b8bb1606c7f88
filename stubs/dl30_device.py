#!/usr/bin/env python3
"""Stand-in for a DL-30 device, which cannot be had here.

One process plays the device for DlDesigner's connection test and transfer:
- TCP (127.0.0.1, --port): network protocol 1 (connections starting with STX) and the framing of
  this project's replacement for DL30_xfer.dll (connections starting with 'D'); --old makes it an
  old device that speaks protocol 1 only;
- the USB serial protocol on a pseudo-terminal whose slave is linked at --pty;
- HTTP (127.0.0.1, --http-port): the files of the last ROM file received, the JSON feeds the
  generated pages read (header.json, di.json, ...) and the 'output' writes of common.js, which
  change the channel values the feeds return.
Each ROM file received is decompressed, its ZZZZ header, length and sum are checked, and
user_romfile.dat and .dir are kept in --store.
"""
import argparse, http.server, json, os, select, socket, socketserver, struct, threading, time, tty, urllib.parse, zlib

STX, ETX, EOT, ENQ, ACK, NAK, ETB = 0x02, 0x03, 0x04, 0x05, 0x06, 0x15, 0x17
TYPE_N, TYPE_G = 1, 2
STATUS, RESULT, SEND, DATA, POLL, POLL_RESULT = b'S', b's', b'F', b'D', b'A', b'a'
FILES = {'UDAT_P': 'user_romfile.dat', 'UDIR_P': 'user_romfile.dir'}
CHANNELS = {'DI': (16, 32), 'MD': (16, 32), 'DO': (16, 32), 'GDO': (0, 32), 'AI': (8, 16), 'PI': (8, 16), 'MA': (8, 16)}
DIGITAL = ('DI', 'MD', 'DO', 'GDO')


class Device:
    """The state the three interfaces share: settings, received files and channel values."""

    def __init__(self, args):
        self.args = args
        self.dev_type = TYPE_G if args.type == 'G' else TYPE_N
        self.lock = threading.Lock()
        self.files = {}
        self.values = {t: [0] * n[self.dev_type - 1] for t, n in CHANNELS.items() if n[self.dev_type - 1]}
        os.makedirs(args.store, exist_ok=True)

    def credentials_ok(self, login, password):
        return login.rstrip(b'\0') == self.args.login.encode() and password.rstrip(b'\0') == self.args.password.encode()

    def receive(self, key, compressed):
        """Stores one file sent by the program; returns 0 when it is accepted, else an error code."""
        name = FILES.get(key)
        try:
            data = zlib.decompress(compressed)
        except zlib.error:
            return 3
        if name is None or len(data) < 16 or data[:4] != b'ZZZZ':
            return 2
        length, total = struct.unpack_from('<iI', data, 4)
        if length != len(data) - 16 or length % 4 or sum(struct.unpack_from('<%dI' % (length // 4), data, 16)) & 0xFFFFFFFF != total:
            return 2
        with open(os.path.join(self.args.store, name), 'wb') as f:
            f.write(data)
        if key == 'UDIR_P':
            self.unpack()
        return 0

    def unpack(self):
        """Reads the files listed in the dir out of the dat, for the HTTP side."""
        with open(os.path.join(self.args.store, 'user_romfile.dir'), 'rb') as f:
            directory = f.read()[16:]
        path = os.path.join(self.args.store, 'user_romfile.dat')
        data = open(path, 'rb').read()[16:] if os.path.exists(path) else b''
        files = {}
        for pos in range(0, len(directory) - 63, 64):
            entry = directory[pos:pos + 64]
            if not any(entry):
                break
            name = entry[:32].rstrip(b'\0').decode('utf-8', 'replace')
            offset, length = struct.unpack_from('<II', entry, 44)
            files[name] = data[offset:offset + length]
        with self.lock:
            self.files = files

    def feed(self, type_code):
        values = self.values[type_code]
        numbers = list(range(1, len(values) + 1))
        if type_code in DIGITAL:
            return {'ch_no': numbers, 'ch_data': values, 'ch_enable': [1] * len(values),
                    'ch_status': ['ON' if v else 'OFF' for v in values], 'ch_color': ['#00c000' if v else '' for v in values]}
        return {'ch_no': numbers, 'ch_real': values, 'ch_enable': [1] * len(values),
                'ch_area': ['High' if v >= 50 else 'Low' for v in values], 'ch_color': ['' for v in values]}

    def write(self, type_code, ch, value):
        values = self.values[type_code]
        if type_code in DIGITAL:
            values[ch - 1] = 1 if value == 'ON' else 0
        else:
            values[ch - 1] = float(value)


# ---------------------------------------------------------------- network protocol 1 and DX

def recv_all(sock, n):
    buf = b''
    while len(buf) < n:
        chunk = sock.recv(n - len(buf))
        if not chunk:
            raise ConnectionError('closed')
        buf += chunk
    return buf


def reply8(sock, code, rest=b'\0' * 6):
    sock.sendall(bytes([STX]) + code + rest)


def protocol1(device, sock):
    key = None
    while True:
        head = recv_all(sock, 112)
        command, length = head[1:2], struct.unpack_from('<i', head, 108)[0]
        if not device.credentials_ok(head[4:56], head[56:108]):
            reply8(sock, b'n')
            return
        reply8(sock, b'l')
        payload = recv_all(sock, length)
        if command == STATUS:
            reply8(sock, RESULT, b'\0\0' + struct.pack('<i', 6))
            sock.sendall(bytes([device.dev_type, 0, 0, 0, 0, 0]))
        elif command == SEND:
            key = payload.decode('ascii', 'replace')
        elif command == DATA:
            code = device.receive(key, payload)
            reply8(sock, b'd' if code == 0 else b'e', bytes([code]) + b'\0' * 5)


def dx(device, sock):
    logged_in = False
    while True:
        head = recv_all(sock, 16)
        op, arg, length = head[2:3], struct.unpack_from('>I', head, 4)[0], struct.unpack_from('>I', head, 12)[0]
        payload = recv_all(sock, length)
        ok, err, code, body = 1, 0, 0, b''
        if op == b'Q':
            return
        if op == b'C':
            if arg != device.dev_type:
                ok, err = 0, 13
            else:
                body = struct.pack('>HHHHB', 0x30, 1, 0, 0, 0)
        elif op == b'L':
            logged_in = device.credentials_ok(payload[:64], payload[64:128])
            if not logged_in:
                ok, err = 0, 10
        elif op == b'P':
            if not logged_in:
                ok, err = 0, 10
            else:
                name_len = payload[0]
                code = device.receive(payload[1:1 + name_len].decode('ascii', 'replace'), payload[1 + name_len:])
                ok = 1 if code == 0 else 0
        else:
            ok, err = 0, 13
        sock.sendall(b'DX' + op + bytes([ok]) + struct.pack('>III', err, code, len(body)) + body)


class TcpHandler(socketserver.BaseRequestHandler):
    def handle(self):
        device = self.server.device
        first = self.request.recv(1, socket.MSG_PEEK)
        try:
            if first == bytes([STX]):
                protocol1(device, self.request)
            elif first == b'D' and not device.args.old:
                dx(device, self.request)
        except (ConnectionError, OSError):
            pass


# ---------------------------------------------------------------- USB serial on a pty

def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021 if crc & 0x8000 else crc << 1) & 0xFFFF
    return crc ^ 0xFFFF


def frame(command, data, block=0, last=True):
    body = bytes([STX, block, 0xFF - block]) + command + struct.pack('>H', len(data)) + data + bytes([ETB if last else ETX])
    return body + struct.pack('>H', crc16(body))


def serial(device, path):
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    args = device.args
    print('DL-30%s stand-in: tcp %d, http %d, serial %s' % (args.type, args.port, args.http_port, args.pty), flush=True)
    buf = b''
    reply = None
    key, chunks, result, receiving = None, [], None, False

    def read_more():
        nonlocal buf
        select.select([master], [], [])
        buf += os.read(master, 4096)

    while True:
        while not buf:
            read_more()
        byte, buf = buf[0], buf[1:]
        if byte == ENQ and reply is not None:
            os.write(master, reply)
        elif byte == STX:
            while len(buf) < 5:
                read_more()
            length = struct.unpack_from('>H', buf, 3)[0]
            while len(buf) < 5 + length + 3:
                read_more()
            whole, buf = bytes([STX]) + buf[:5 + length + 3], buf[5 + length + 3:]
            if crc16(whole[:-2]) != struct.unpack_from('>H', whole, len(whole) - 2)[0]:
                os.write(master, bytes([NAK]))
                continue
            command, data, last = whole[3:4], whole[6:6 + length], whole[-3] == ETB
            if command == STATUS:
                reply = frame(RESULT, bytes([device.dev_type, 0, 0, 0, 0, 0]))
                os.write(master, bytes([ACK]))
            elif command == SEND:
                key, chunks, result, receiving = data.decode('ascii', 'replace'), [], None, True
                os.write(master, bytes([ACK]))
            elif command == DATA and receiving:
                # Blocks are taken from SEND up to the one flagged last; any later one is refused.
                chunks.append(data)
                receiving = not last
                os.write(master, bytes([ACK, EOT]) if last else bytes([ACK]))
            elif command == POLL:
                if result is None:
                    result = device.receive(key, b''.join(chunks))
                reply = frame(POLL_RESULT, bytes([20 if key == 'UDAT_P' else 19, result]))
                os.write(master, bytes([ACK]))
            else:
                os.write(master, bytes([NAK]))


# ---------------------------------------------------------------- HTTP

class HttpHandler(http.server.BaseHTTPRequestHandler):
    def send(self, status, body, content_type):
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        device = self.server.device
        name = urllib.parse.urlparse(self.path).path
        if name == '/header.json':
            now = time.localtime()
            body = {'name': 'DL-30' + self.server.device.args.type, 'date': time.strftime('%Y/%m/%d', now), 'time': time.strftime('%H:%M:%S', now)}
            return self.send(200, json.dumps(body).encode(), 'application/json')
        type_code = name[1:-5].upper() if name.endswith('.json') else None
        if type_code in device.values:
            with device.lock:
                body = json.dumps(device.feed(type_code)).encode()
            return self.send(200, body, 'application/json')
        with device.lock:
            data = device.files.get(name)
        if data is None:
            return self.send(404, b'not found', 'text/plain')
        types = {'.html': 'text/html', '.js': 'application/javascript', '.css': 'text/css', '.png': 'image/png'}
        self.send(200, data, types.get(os.path.splitext(name)[1], 'application/octet-stream'))

    def do_POST(self):
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers.get('Content-Length', 0))).decode())
        try:
            with self.server.device.lock:
                self.server.device.write(form['type'][0], int(form['ch'][0]), form['value'][0])
        except (KeyError, ValueError, IndexError):
            return self.send(400, b'bad request', 'text/plain')
        self.send(200, b'{}', 'application/json')

    def log_message(self, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--type', choices=('N', 'G'), default='N')
    parser.add_argument('--login', default='admin')
    parser.add_argument('--password', default='password')
    parser.add_argument('--old', action='store_true', help='an old device: protocol 1 only')
    parser.add_argument('--port', type=int, default=10001)
    parser.add_argument('--http-port', type=int, default=8080)
    parser.add_argument('--pty', default='/tmp/ttyDL30')
    parser.add_argument('--store', default='/tmp/dl30_store')
    args = parser.parse_args()
    device = Device(args)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    tcp = socketserver.ThreadingTCPServer(('127.0.0.1', args.port), TcpHandler)
    tcp.device = device
    web = http.server.ThreadingHTTPServer(('127.0.0.1', args.http_port), HttpHandler)
    web.device = device
    for target in (tcp.serve_forever, web.serve_forever):
        threading.Thread(target=target, daemon=True).start()
    serial(device, args.pty)


if __name__ == '__main__':
    main()

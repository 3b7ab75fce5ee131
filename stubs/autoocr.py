# Stand-in for the document conversion web service that the pages call at AutoOCRBaseUrl:
# it hands each uploaded scan to Debian's tesseract, which reads it into a searchable PDF.
import os, subprocess, tempfile, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

# job GUID -> that job's output PDFs; a removed output is None
jobs = {}


class Handler(BaseHTTPRequestHandler):
    # PUT /UploadJobEx?ext=E&settingsName=N with the file as body
    def do_PUT(self):
        path, query = self.target()
        if path != '/UploadJobEx':
            return self.send_error(404)
        ext = query.get('ext', [''])[0]
        body = self.rfile.read(int(self.headers['Content-Length']))
        with tempfile.TemporaryDirectory() as folder:
            scan, out = os.path.join(folder, 'scan.' + ext), os.path.join(folder, 'out')
            with open(scan, 'wb') as file:
                file.write(body)
            if subprocess.run(['tesseract', scan, out, 'pdf'], capture_output=True).returncode:
                return self.send_error(422, 'tesseract could not read the file')
            with open(out + '.pdf', 'rb') as file:
                pdf = file.read()
        guid = str(uuid.uuid4())
        jobs[guid] = [pdf]
        xml = '<UploadJobExResponse xmlns:a="urn:autoocr"><a:JobGuid>%s</a:JobGuid></UploadJobExResponse>'
        self.answer('text/xml', (xml % guid).encode())

    # GET /GetResultEx?jobID=G&index=I&removeFile=R
    def do_GET(self):
        path, query = self.target()
        outputs = jobs.get(query.get('jobID', [''])[0], [])
        index = int(query.get('index', ['0'])[0])
        if path != '/GetResultEx' or not 0 <= index < len(outputs) or outputs[index] is None:
            return self.send_error(404)
        self.answer('application/pdf', outputs[index])
        if query.get('removeFile') == ['True']:
            outputs[index] = None

    # the path and query as sent: self.path folds a leading '//' into '/', which the service doesn't route
    def target(self):
        url = urlsplit(self.requestline.split()[1])
        return url.path, parse_qs(url.query)

    def answer(self, content_type, body):
        self.send_response(200)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(('127.0.0.1', 8081), Handler).serve_forever()

const { test } = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const path = require('node:path');
const { site, withPage, sql, makeTicket, signIn } = require('./helpers');

const maildir = path.join(__dirname, '..', 'run', 'mail', 'new');
const file = (name, text) => ({ name, mimeType: 'text/plain', buffer: Buffer.from(text) });
const commentCount = ticket => sql(`SELECT count(*) FROM comments WHERE ticket_id = :'t'`, { t: ticket });

async function openTicket(page, t) {
    page.on('dialog', d => d.dismiss());
    await signIn(page, t.b, 'pw');
    await page.goto(`${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`, { waitUntil: 'networkidle' });
}

test('an answer with two files, submitted as Pending, is saved, shown, downloadable and mailed', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await openTicket(page, t);
        await page.click('#ddlassignee + .select2');
        await page.click(`.select2-results__option:text-is("Ben ${t.b}")`);
        await page.frameLocator('.cke_wysiwyg_frame').locator('body').click();
        await page.keyboard.type('Replaced the fuser ' + t.b);
        await page.locator('.bootstrap-tagsinput input').fill('boss@localhost');
        await page.keyboard.press('Enter');
        const sent = [file('report one.txt', 'alpha ' + t.a), file('b.csv', '1,2,' + t.b)];
        await page.setInputFiles('input[type=file]', sent);
        await page.waitForFunction(() => addfileList.length == 2 && addfileList.every(f => f.fileuniqueid));
        await page.click('footer .dropdown-toggle');
        await Promise.all([page.waitForNavigation(), page.click('footer a:has-text("Pending")')]);
        assert.strictEqual(page.url(), `${site}/Admin/TicketsAdmin/TicketDashboard?ticketno=${t.ticket}`);
        const row = page.locator('tr.table-info td');
        assert.deepStrictEqual(await row.allInnerTexts(), [t.ticket, t.subject, 'Pending', 'Ben ' + t.b]);

        await page.goto(`${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`, { waitUntil: 'networkidle' });
        const last = page.locator('.thread_block').last();
        assert.match(await last.locator('.thread_heading').innerText(), new RegExp(`^Ben ${t.b} \\(${t.b}\\)`));
        assert.strictEqual(await last.locator('.thread_comment').innerText(), 'Replaced the fuser ' + t.b);
        const hrefs = await last.locator('a[download]').evaluateAll(as => as.map(a => a.href));
        assert.strictEqual(hrefs.length, 2);
        for (const [i, href] of hrefs.entries()) {
            assert.ok(decodeURIComponent(href).endsWith('$@$' + sent[i].name));
            const response = await fetch(href);
            assert.strictEqual(response.status, 200);
            assert.deepStrictEqual(Buffer.from(await response.arrayBuffer()), sent[i].buffer);
        }

        const mails = fs.readdirSync(maildir).map(f => fs.readFileSync(path.join(maildir, f), 'utf8'))
            .filter(m => m.includes(`To: ${t.b}@localhost`));
        assert.strictEqual(mails.length, 1);
        assert.match(mails[0], /^Cc: boss@localhost$/m);
        assert.match(mails[0], new RegExp(`^Subject: Ticket #${t.ticket}: ${t.subject}$`, 'm'));
        const body = mails[0].slice(mails[0].indexOf('\n\n'));
        const order = ['Replaced the fuser ' + t.b, `Ann ${t.a} (${t.a})`, 'First <b>answer</b>', `Ben ${t.b} (${t.b})`, 'Second answer'].map(s => body.indexOf(s));
        assert.ok(order.every((at, i) => at > (i ? order[i - 1] : 0)), 'the answer, then the earlier comments with their authors');
    });
});

test('submitting with no assignee or no text shows the page\'s messages and saves nothing', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await openTicket(page, t);
        await page.click('footer button:has-text("Submit as Open")');
        assert.strictEqual(await page.innerText('#spnddlassignee'), 'Please select assignee');
        assert.strictEqual(await page.innerText('#spndescerror'), 'Please enter description');
        await page.click('#ddlassignee + .select2');
        await page.click(`.select2-results__option:text-is("Ann ${t.a}")`);
        await page.click('footer button:has-text("Submit as Open")');
        assert.ok(!(await page.isVisible('#spnddlassignee')));
        assert.strictEqual(await page.innerText('#spndescerror'), 'Please enter description');
        assert.strictEqual(commentCount(t.ticket), '2');
    });
});

test('each chosen file is listed and uploaded once, and a file of a listed name replaces it', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await openTicket(page, t);
        let uploads = 0;
        page.on('request', r => { if (r.url().endsWith('/Upload')) uploads++; });
        const listed = () => page.evaluate(() => addfileList.map(f => f.filename + ':' + f.fileuniqueid));
        const settled = n => page.waitForFunction(n => addfileList.length == n && addfileList.every(f => f.fileuniqueid), n);
        await page.setInputFiles('input[type=file]', [file('one.txt', '1'), file('two.txt', '2')]);
        await settled(2);
        await page.setInputFiles('input[type=file]', [file('three <v3>.txt', '3')]);
        await settled(3);
        const before = await listed();
        await page.setInputFiles('input[type=file]', [file('one.txt', 'new')]);
        await page.waitForFunction(id => addfileList.some(f => f.filename == 'one.txt' && f.fileuniqueid && f.fileuniqueid != id), before[0].split(':')[1]);
        const after = await listed();
        assert.deepStrictEqual(after.map(f => f.split(':')[0]), ['two.txt', 'three <v3>.txt', 'one.txt']);
        assert.deepStrictEqual(after.slice(0, 2), before.slice(1));
        assert.strictEqual(uploads, 4);
        assert.deepStrictEqual((await page.locator('#divattachment .p_btn').allInnerTexts()).map(s => s.trim()), ['two...', 'three <v3>...', 'one...']);
    });
});

test('UpdateTicket answers ErrorMessage and keeps nothing when no one is signed in or the mail cannot go', async () => {
    const t = makeTicket();
    const update = (cookie, ccs) => fetch(`${site}/Admin/TicketsAdmin/UpdateTicket`, {
        method: 'POST', headers: { 'Content-Type': 'application/json', Cookie: cookie },
        body: JSON.stringify({ ticket_id: t.ticket, subject: '', comment: 'x', assignee: t.b, laststatus: '4',
            attached_files: JSON.stringify([{ filename: 'a.txt', fileuniqueid: 'u1' }]), arrPrevcomments: '[]', ccs }),
    }).then(r => r.json());
    assert.ok((await update('', '')).ErrorMessage);
    const login = await fetch(`${site}/Home/Login`, { method: 'POST', redirect: 'manual',
        headers: { 'Content-Type': 'application/x-www-form-urlencoded' }, body: `user_id=${t.a}&password=pw` });
    const cookie = login.headers.get('set-cookie').split(';')[0];
    assert.ok((await update(cookie, 'not an address')).ErrorMessage);
    assert.strictEqual(commentCount(t.ticket), '2');
    assert.strictEqual(sql(`SELECT status_id || assignee FROM tickets WHERE ticket_id = :'t'`, { t: t.ticket }), '1' + t.a);
});

test('an upload of 25 MB passes nginx and ASP.NET and is kept as sent', async () => {
    const data = Buffer.alloc(25 * 1024 * 1024, 7);
    const form = new FormData();
    form.append('big.zip', new Blob([data]), 'big.zip');
    const response = await fetch(`${site}/Admin/TicketsAdmin/Upload`, { method: 'POST', body: form });
    assert.strictEqual(response.status, 200);
    const [saved] = await response.json();
    assert.strictEqual(saved.filename, 'big.zip');
    const back = await fetch(`${site}/Uploads/TicketFiles/${saved.fileuniqueid}$@$big.zip`);
    assert.deepStrictEqual(Buffer.from(await back.arrayBuffer()), data);
});

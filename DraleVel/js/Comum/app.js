// The screens' one shared script: gives the views' markup its behaviour through a few attributes.
//  table[data-api]        a list: GET {api}?Start&Number&Search (+ the fields of form[data-busca="#table"]), columns from th[data-campo],
//                         paging, edit link (data-editar), delete (data-excluir), per-row actions (th[data-acao]) and links (th[data-link]).
//  form[data-api]         an edit form: loads GET data-obter or {api}/{id} when data-id isn't 0; sends its fields as JSON (data-metodo, POST).
//  select[data-api]       options from its API (data-valor, data-texto).
//  [data-linhas="Lista"]  in a form: rows from its <template> ("Lista[#].Campo" names), one per stored item plus a new one sent when filled.
//  fieldset[data-campos]  one input per field of data-campos with its answer from data-respostas (form data-vetor="Respostas" sends that list).
//  input[data-pesquisar]  a search box: typing reloads the options of the select it names from its API with Search.
//  [data-acao]            a button sending its request (data-metodo, data-form, data-corpo, data-confirmar, data-voltar, data-recarregar).
//  [data-mensagem]        where the answers are shown.
(function () {
    'use strict';

    function token() {
        var meta = document.querySelector('meta[name="AntiCrsf"]');
        return meta ? meta.getAttribute('content') || '' : '';
    }

    function pedir(metodo, url, corpo) {
        var opcoes = { method: metodo, credentials: 'same-origin', headers: { 'AntiCrsf': token(), 'X-Requested-With': 'XMLHttpRequest', 'Accept': 'application/json' } };
        if (corpo !== undefined && corpo !== null) {
            opcoes.headers['Content-Type'] = 'application/json';
            opcoes.body = typeof corpo === 'string' ? corpo : JSON.stringify(corpo);
        }
        return fetch(url, opcoes).then(function (resposta) {
            return resposta.text().then(function (texto) {
                var json = null;
                try { json = texto ? JSON.parse(texto) : null; } catch (e) { json = null; }
                if (json && json.Authenticated === false) { window.location.href = '/Account/Belterel'; }
                return { ok: resposta.ok, status: resposta.status, json: json, texto: texto };
            });
        });
    }

    // Values: dotted names, booleans, dates.
    // "Anexos[0].Base64" -> ["Anexos", "0", "Base64"]
    function partesDe(campo) {
        return campo.replace(/\[(\d+)\]/g, '.$1').split('.');
    }

    function valor(objeto, campo) {
        return partesDe(campo).reduce(function (o, parte) { return o === null || o === undefined ? undefined : o[parte]; }, objeto);
    }

    function data(texto) {
        var m = /^\/Date\((-?\d+)/.exec(texto);
        if (m) { return new Date(parseInt(m[1], 10)); }
        m = /^(\d{4})-(\d{2})-(\d{2})(T(\d{2}):(\d{2}))?/.exec(texto);
        return m ? { dia: m[3], mes: m[2], ano: m[1], hora: m[4] ? m[5] + ':' + m[6] : null } : null;
    }

    function formatar(v) {
        if (v === null || v === undefined) { return ''; }
        if (v === true) { return 'Sim'; }
        if (v === false) { return 'Não'; }
        if (typeof v === 'string') {
            var d = data(v);
            if (d instanceof Date) { return d.toLocaleDateString('pt-BR'); }
            if (d) { return d.dia + '/' + d.mes + '/' + d.ano + (d.hora && d.hora !== '00:00' ? ' ' + d.hora : ''); }
            return v;
        }
        if (Array.isArray(v)) { return v.map(formatar).join(', '); }
        if (typeof v === 'object') { return v.Nome || v.Descricao || ''; }
        return String(v);
    }

    function preencherModelo(modelo, objeto) {
        return modelo.replace(/\{([\w.]+)\}/g, function (_, campo) {
            var v = valor(objeto, campo);
            return v === null || v === undefined ? '' : encodeURIComponent(v);
        });
    }

    function lista(json) {
        if (Array.isArray(json)) { return { itens: json, total: json.length }; }
        if (!json) { return { itens: [], total: 0 }; }
        if (json.Data !== undefined && json.Data !== null) { return lista(json.Data); }
        // {Collection,Total}, and the other shapes the APIs answer: {lojistas,total}, {items,total}, {Items,Total}, {associados,TotalItens}.
        var chave = Object.keys(json).filter(function (k) { return Array.isArray(json[k]); })[0];
        if (!chave) { return { itens: [], total: 0 }; }
        var total = Object.keys(json).filter(function (k) { return /^total/i.test(k) && typeof json[k] === 'number'; }).map(function (k) { return json[k]; })[0];
        return { itens: json[chave], total: total === undefined ? json[chave].length : total };
    }

    // Messages.
    function areaDeMensagem(perto) {
        var area = document.querySelector('[data-mensagem]');
        if (!area) {
            area = document.createElement('div');
            area.setAttribute('data-mensagem', '');
            var h1 = document.querySelector('h1');
            if (h1) { h1.parentNode.insertBefore(area, h1.nextSibling); } else { document.body.insertBefore(area, document.body.firstChild); }
        }
        return area;
    }

    function mostrar(texto, erro, detalhes) {
        var area = areaDeMensagem();
        area.innerHTML = '';
        area.className = erro ? 'erro' : 'sucesso';
        var p = document.createElement('p');
        p.textContent = String(texto).replace(/<br\s*\/?>/gi, '\n').replace(/<[^>]+>/g, '').trim();
        area.appendChild(p);
        if (detalhes && detalhes.length) {
            var ul = document.createElement('ul');
            detalhes.forEach(function (d) { var li = document.createElement('li'); li.textContent = d; ul.appendChild(li); });
            area.appendChild(ul);
        }
    }

    function detalhesDe(json) {
        var detalhes = [];
        if (json && Array.isArray(json.Data)) {
            json.Data.forEach(function (d) {
                if (typeof d === 'string') { detalhes.push(d); } else if (d && (d.Message || d.ErrorMessage || d.Mensagem)) { detalhes.push(d.Message || d.ErrorMessage || d.Mensagem); }
            });
        }
        if (json && json.ModelState) {
            Object.keys(json.ModelState).forEach(function (k) { [].concat(json.ModelState[k]).forEach(function (m) { detalhes.push(m); }); });
        }
        return detalhes;
    }

    // The MVC actions' message (BaseController.MensagemDeSucesso/MensagemDeErro): the cookie "Mensagem", JSON {tipo, mensagem}.
    function mensagemDoCookie() {
        var m = /(?:^|;\s*)Mensagem=([^;]*)/.exec(document.cookie);
        if (!m || !m[1]) { return false; }
        document.cookie = 'Mensagem=; expires=Thu, 01 Jan 1970 00:00:00 GMT; path=/';
        var conteudo;
        try { conteudo = JSON.parse(m[1]); } catch (e) { try { conteudo = JSON.parse(decodeURIComponent(m[1])); } catch (e2) { return false; } }
        if (!conteudo || !conteudo.mensagem) { return false; }
        mostrar(conteudo.mensagem, conteudo.tipo === false);
        return conteudo.tipo !== false;
    }

    // Shows an answer; true when it was a success.
    function mostrarResposta(r) {
        var json = r.json;
        if (r.ok && !(json && json.Message) && /(?:^|;\s*)Mensagem=[^;]/.test(document.cookie)) { return mensagemDoCookie(); }
        if (!r.ok || (json && json.Status === false)) {
            var texto = json && (json.Message || json.ExceptionMessage) ? (json.Message + (json.ExceptionMessage ? ' ' + json.ExceptionMessage : '')) : 'Erro ' + r.status;
            if (!json && r.texto) { texto += ': ' + r.texto.replace(/<[^>]+>/g, ' ').replace(/\s+/g, ' ').trim().slice(0, 300); }
            mostrar(texto, true, detalhesDe(json));
            return false;
        }
        mostrar(json && json.Message ? json.Message : 'Salvo com sucesso', false);
        return true;
    }

    // data-mostrar="Data.resumo": the answer's HTML (made by the program) shown under the message.
    function mostrarConteudo(elemento, r) {
        var campo = elemento.getAttribute('data-mostrar');
        var html = campo && r.json ? valor(r.json, campo) : null;
        if (html) { var div = document.createElement('div'); div.innerHTML = html; areaDeMensagem().appendChild(div); }
    }

    function depois(elemento) {
        var voltar = elemento.getAttribute('data-voltar');
        if (voltar) { setTimeout(function () { window.location.href = voltar; }, 1000); } else if (elemento.hasAttribute('data-recarregar')) { setTimeout(function () { window.location.reload(); }, 1000); }
    }

    // Form fields to a JSON object (dotted names nested).
    function colocar(objeto, nome, v) {
        var partes = partesDe(nome);
        var o = objeto;
        for (var i = 0; i < partes.length - 1; i++) { o = o[partes[i]] = o[partes[i]] || (/^\d+$/.test(partes[i + 1]) ? [] : {}); }
        o[partes[partes.length - 1]] = v;
    }

    function lerArquivo(arquivo) {
        return new Promise(function (resolver, rejeitar) {
            var leitor = new FileReader();
            leitor.onload = function () { resolver(String(leitor.result).replace(/^data:[^,]*,/, '')); };
            leitor.onerror = rejeitar;
            leitor.readAsDataURL(arquivo);
        });
    }

    // [data-se-preenchido]: a new row whose fields are sent only when one of its typed or chosen fields is filled.
    function vazio(el) {
        for (var linha = el.closest('[data-se-preenchido]'); linha; linha = linha.parentElement && linha.parentElement.closest('[data-se-preenchido]')) {
            if (![].some.call(linha.querySelectorAll('input, select, textarea'), function (c) { return c.name && c.type !== 'checkbox' && c.type !== 'radio' && c.type !== 'hidden' && c.value !== ''; })) { return true; }
        }
        return false;
    }

    // data-com="A B": the field is sent only when one of the form's fields A, B has a value (a file chosen, or text),
    // e.g. an attachment's IdAnexoNecessario with its file, or the fields of a list's blank "new" row.
    function temValor(form, nomes) {
        return nomes.split(/\s+/).some(function (nome) {
            var campo = form.querySelector('[name="' + nome + '"]');
            return campo && (campo.type === 'file' ? campo.files.length > 0 : campo.value !== '');
        });
    }

    function campos(form) {
        var objeto = {}, arquivos = [];
        [].forEach.call(form.elements, function (el) {
            if (!el.name || el.disabled || el.type === 'submit' || el.type === 'button' || vazio(el)) { return; }
            if (el.getAttribute('data-com') && !temValor(form, el.getAttribute('data-com'))) { return; }
            if (el.type === 'file') {
                if (el.files.length) {
                    arquivos.push(lerArquivo(el.files[0]).then(function (b) {
                        colocar(objeto, el.name, b);
                        if (el.getAttribute('data-nome')) { colocar(objeto, el.getAttribute('data-nome'), el.files[0].name); }
                        if (el.getAttribute('data-tipo')) { colocar(objeto, el.getAttribute('data-tipo'), el.files[0].type); }
                    }));
                }
                return;
            }
            if (el.type === 'checkbox') {
                var mesmos = form.querySelectorAll('input[type=checkbox][name="' + el.name + '"]');
                if (mesmos.length > 1) { if (el.checked) { colocar(objeto, el.name, (valor(objeto, el.name) || []).concat([el.value])); } else if (valor(objeto, el.name) === undefined) { colocar(objeto, el.name, []); } } else { colocar(objeto, el.name, el.checked); }
                return;
            }
            if (el.type === 'radio') { if (el.checked) { colocar(objeto, el.name, el.value); } return; }
            if (el.multiple) {
                var objetoDe = el.getAttribute('data-objeto');
                colocar(objeto, el.name, [].filter.call(el.options, function (o) { return o.selected; }).map(function (o) {
                    if (!objetoDe) { return o.value; }
                    var item = {};
                    item[objetoDe] = o.value;
                    return item;
                }));
                return;
            }
            if (el.hasAttribute('data-lista')) { colocar(objeto, el.name, el.value.split(',').map(function (s) { return s.trim(); }).filter(function (s) { return s; })); return; }
            if (el.value === '') {
                // A blank password goes as "": the user saves keep the stored password then (null would store the hash of "").
                if (el.tagName === 'TEXTAREA' || el.type === 'text' || el.type === 'email' || el.type === 'tel' || el.type === 'password') { colocar(objeto, el.name, ''); }
                return;
            }
            colocar(objeto, el.name, el.value);
        });
        return Promise.all(arquivos).then(function () { return objeto; });
    }

    function preencher(form, objeto) {
        [].forEach.call(form.elements, function (el) {
            if (!el.name || el.type === 'file') { return; }
            var v = valor(objeto, el.getAttribute('data-ler') || el.name);
            if (v === undefined) { return; }
            if (el.type === 'checkbox') {
                el.checked = Array.isArray(v) ? v.map(String).indexOf(el.value) >= 0 : v === true || v === 'true' || v === 'True';
            } else if (el.type === 'radio') {
                el.checked = String(v) === el.value;
            } else if (el.multiple) {
                // data-marcada="Selecionado": of the loaded objects, only those with that flag are selected.
                var marcada = el.getAttribute('data-marcada');
                var valores = [].concat(v || []).filter(function (x) { return !marcada || (x && x[marcada] === true); }).map(function (x) { return String(x && typeof x === 'object' ? x[el.getAttribute('data-objeto') || 'Id'] : x); });
                [].forEach.call(el.options, function (o) { o.selected = valores.indexOf(o.value) >= 0; });
            } else if (el.type === 'date' && typeof v === 'string') {
                var d = data(v);
                el.value = d && !(d instanceof Date) ? d.ano + '-' + d.mes + '-' + d.dia : v;
            } else if (el.hasAttribute('data-lista') && Array.isArray(v)) {
                // Objects of the list come back through their indexed fields (Lista[0].Campo), not as text.
                el.value = v.filter(function (x) { return typeof x !== 'object'; }).join(', ');
            } else {
                el.value = v === null ? '' : v;
            }
        });
    }

    // select[data-api]
    function carregarOpcoes(select, busca) {
        var campoValor = select.getAttribute('data-valor') || 'Id', campoTexto = select.getAttribute('data-texto');
        var api = select.getAttribute('data-api');
        if (busca) { api += (api.indexOf('?') >= 0 ? '&' : '?') + 'Search=' + encodeURIComponent(busca); }
        return pedir('GET', api).then(function (r) {
            var selecionadas = [].filter.call(select.options, function (o) { return o.selected; });
            var atuais = selecionadas.map(function (o) { return o.value; });
            var vazio = select.multiple ? null : select.querySelector('option[value=""]');
            select.innerHTML = '';
            if (!select.multiple) { var o0 = document.createElement('option'); o0.value = ''; o0.textContent = vazio ? vazio.textContent : ''; select.appendChild(o0); }
            lista(r.json).itens.forEach(function (item) {
                var o = document.createElement('option');
                if (item !== null && typeof item === 'object') {
                    o.value = valor(item, campoValor);
                    o.textContent = campoTexto ? valor(item, campoTexto) : (item.Nome || item.Descricao || item.Texto || o.value);
                } else { o.value = item; o.textContent = item; }
                select.appendChild(o);
            });
            // A chosen option the API didn't list (e.g. beyond the first page) is kept.
            selecionadas.forEach(function (o) { if (o.value !== '' && ![].some.call(select.options, function (x) { return x.value === o.value; })) { select.appendChild(o); } });
            [].forEach.call(select.options, function (o) { o.selected = atuais.indexOf(o.value) >= 0; });
        });
    }

    // [data-linhas="Lista"] holding a <template> whose names carry "Lista[#]": one row per stored item, plus a new row sent only when filled.
    function linhas(form, dados) {
        return Promise.all([].map.call(form.querySelectorAll('[data-linhas]'), function (area) {
            var n = [].concat(valor(dados || {}, area.getAttribute('data-linhas')) || []).length, selects = [];
            for (var i = 0; i <= n; i++) {
                var linha = document.createElement('div');
                linha.innerHTML = area.querySelector('template').innerHTML.replace(/\[#\]/g, '[' + i + ']');
                if (i === n) { linha.setAttribute('data-se-preenchido', ''); }
                area.appendChild(linha);
                selects = selects.concat([].map.call(linha.querySelectorAll('select[data-api]'), function (select) { return carregarOpcoes(select); }));
            }
            return Promise.all(selects);
        }));
    }

    // fieldset[data-campos="{api}"][data-respostas="{api}"][data-anexo="{IdAnexo}"]: one input per field that the first API lists,
    // holding its stored answer from the second (same IdCampo and IdAnexo), named Respostas[i].Id/IdCampo/IdAnexo/Descricao.
    function iniciarCampos(fieldset) {
        var idAnexo = fieldset.getAttribute('data-anexo');
        Promise.all([pedir('GET', fieldset.getAttribute('data-campos')), pedir('GET', fieldset.getAttribute('data-respostas'))]).then(function (r) {
            var respostas = lista(r[1].json).itens;
            lista(r[0].json).itens.forEach(function (campo) {
                var resposta = respostas.filter(function (x) { return String(x.IdCampo) === String(campo.Id) && String(x.IdAnexo) === idAnexo; })[0] || {};
                var prefixo = 'Respostas[' + (fieldset.form || fieldset).querySelectorAll('[name$=".IdCampo"]').length + '].';
                var rotulo = document.createElement('label'), entrada = document.createElement(campo.TipoDeCampo === 2 ? 'textarea' : 'input');
                if (entrada.tagName === 'INPUT') { entrada.type = { 7: 'number', 8: 'date' }[campo.TipoDeCampo] || 'text'; entrada.step = 'any'; }
                entrada.name = prefixo + 'Descricao';
                entrada.value = resposta.Descricao || '';
                rotulo.appendChild(document.createTextNode(campo.Nome + ' '));
                rotulo.appendChild(entrada);
                [['Id', resposta.Id || 0], ['IdCampo', campo.Id], ['IdAnexo', idAnexo]].forEach(function (p) { var h = document.createElement('input'); h.type = 'hidden'; h.name = prefixo + p[0]; h.value = p[1]; rotulo.appendChild(h); });
                fieldset.appendChild(rotulo);
            });
        });
    }

    // input[data-pesquisar="#select"]: typing (or Enter) reloads that select's options with Search=the typed text.
    function iniciarPesquisa(caixa) {
        var select = document.querySelector(caixa.getAttribute('data-pesquisar')), espera;
        caixa.addEventListener('input', function () { clearTimeout(espera); espera = setTimeout(function () { carregarOpcoes(select, caixa.value.trim()); }, 300); });
        caixa.addEventListener('keydown', function (evento) { if (evento.key === 'Enter') { evento.preventDefault(); clearTimeout(espera); carregarOpcoes(select, caixa.value.trim()); } });
    }

    // form[data-api]
    function iniciarFormulario(form) {
        var selects = [].map.call(form.querySelectorAll('select[data-api]'), function (select) { return carregarOpcoes(select); });
        var id = form.getAttribute('data-id');
        Promise.all(selects).then(function () {
            if (!id || id === '0') { return linhas(form, null); }
            var api = form.getAttribute('data-api');
            var obter = form.getAttribute('data-obter');
            var url = obter ? obter.replace('{id}', encodeURIComponent(id)) : api + '/' + encodeURIComponent(id);
            return pedir('GET', url).then(function (r) {
                if (!obter && (!r.ok || !r.json)) { return pedir('GET', api + '?id=' + encodeURIComponent(id)); }
                return r;
            }).then(function (r) {
                if (!r.ok || (r.json && r.json.Status === false)) { mostrarResposta(r); return; }
                var dados = r.json && r.json.Status !== undefined && r.json.Data !== undefined ? r.json.Data : r.json;
                return linhas(form, dados).then(function () { return dados; });
            }).then(function (dados) {
                if (dados === undefined) { return; }
                if (dados) { preencher(form, dados); }
                // select[data-obter="~/api/X/ListarPorY/{id}"]: its selected values come from a second API.
                [].forEach.call(form.querySelectorAll('select[data-obter]'), function (select) {
                    pedir('GET', select.getAttribute('data-obter').replace('{id}', encodeURIComponent(id))).then(function (r2) {
                        var campo = select.getAttribute('data-valor') || 'Id';
                        var valores = lista(r2.json).itens.map(function (x) { return String(x !== null && typeof x === 'object' ? valor(x, campo) : x); });
                        [].forEach.call(select.options, function (o) { o.selected = valores.indexOf(o.value) >= 0; });
                    });
                });
            });
        });
        form.addEventListener('submit', function (evento) {
            evento.preventDefault();
            campos(form).then(function (objeto) {
                // data-corpo-lista="IdMenu": one copy of the object for each ticked IdMenu, sent as an array.
                var porItem = form.getAttribute('data-corpo-lista');
                if (porItem) { objeto = [].concat(objeto[porItem] || []).map(function (v) { var o = JSON.parse(JSON.stringify(objeto)); o[porItem] = v; return o; }); }
                // data-vetor sends the object inside an array; data-vetor="Lista" sends the list its Lista[0].Campo fields build.
                var vetor = form.getAttribute('data-vetor');
                if (form.hasAttribute('data-vetor')) { objeto = vetor ? valor(objeto, vetor) || [] : [objeto]; }
                return pedir(form.getAttribute('data-metodo') || 'POST', form.getAttribute('data-api'), objeto);
            }).then(function (r) { if (mostrarResposta(r)) { mostrarConteudo(form, r); depois(form); } }, function (e) { mostrar(String(e), true); });
        });
    }

    // [data-acao] buttons (outside lists)
    function acao(botao, url, aoTerminar) {
        var confirmar = botao.getAttribute('data-confirmar');
        if (confirmar && !window.confirm(confirmar)) { return; }
        var seletor = botao.getAttribute('data-form');
        var corpo = seletor ? campos(document.querySelector(seletor)) : Promise.resolve(botao.getAttribute('data-corpo'));
        botao.disabled = true;
        corpo.then(function (c) { return pedir(botao.getAttribute('data-metodo') || 'POST', url, c); })
            .then(function (r) {
                botao.disabled = false;
                var ok = mostrarResposta(r);
                if (ok) { mostrarConteudo(botao, r); }
                if (ok && aoTerminar) { aoTerminar(); }
                if (ok) { depois(botao); }
            }, function (e) { botao.disabled = false; mostrar(String(e), true); });
    }

    // table[data-api]
    function iniciarLista(tabela) {
        var estado = { inicio: 0 };
        var tamanho = parseInt(tabela.getAttribute('data-tamanho') || '10', 10);
        var chave = tabela.getAttribute('data-chave') || 'Id';
        var colunas = [].slice.call(tabela.querySelectorAll('thead th'));
        var corpo = tabela.querySelector('tbody') || tabela.appendChild(document.createElement('tbody'));
        var busca = tabela.id ? document.querySelector('form[data-busca="#' + tabela.id + '"]') : null;
        var paginas = document.createElement('p');
        tabela.parentNode.insertBefore(paginas, tabela.nextSibling);

        function carregar() {
            var parametros = [];
            if (tamanho > 0) { parametros.push('Start=' + estado.inicio, 'Number=' + tamanho); }
            (busca ? campos(busca) : Promise.resolve({})).then(function (filtro) {
                Object.keys(filtro).forEach(function (k) {
                    var v = filtro[k];
                    if (v === null || v === '' || v === false) { return; }
                    [].concat(v).forEach(function (x) { parametros.push(encodeURIComponent(k) + '=' + encodeURIComponent(x)); });
                });
                var api = tabela.getAttribute('data-api');
                return pedir('GET', api + (parametros.length ? (api.indexOf('?') >= 0 ? '&' : '?') + parametros.join('&') : ''));
            }).then(function (r) {
                if (!r.ok || (r.json && r.json.Status === false)) { mostrarResposta(r); return; }
                desenhar(lista(r.json));
            });
        }

        function celula(linha, coluna, item) {
            var td = document.createElement('td');
            var campo = coluna.getAttribute('data-campo');
            var rotulo = coluna.getAttribute('data-rotulo');
            if (campo) {
                td.textContent = formatar(valor(item, campo));
            } else if (coluna.hasAttribute('data-caixa')) {
                // A checkbox named after the field, valued from the row, ticked from data-marcada.
                var caixa = document.createElement('input');
                caixa.type = 'checkbox';
                caixa.name = coluna.getAttribute('data-caixa');
                caixa.value = valor(item, caixa.name);
                caixa.checked = valor(item, coluna.getAttribute('data-marcada')) === true;
                td.appendChild(caixa);
            } else if (coluna.hasAttribute('data-link')) {
                var a = document.createElement('a');
                a.href = preencherModelo(coluna.getAttribute('data-link'), item);
                a.textContent = rotulo || 'Abrir';
                td.appendChild(a);
            } else if (coluna.hasAttribute('data-acao')) {
                var b = document.createElement('button');
                b.type = 'button';
                b.textContent = rotulo || 'Executar';
                ['data-metodo', 'data-corpo', 'data-confirmar', 'data-form'].forEach(function (a) { if (coluna.hasAttribute(a)) { b.setAttribute(a, preencherModelo(coluna.getAttribute(a), item)); } });
                var url = preencherModelo(coluna.getAttribute('data-acao'), item);
                b.addEventListener('click', function () { acao(b, url, carregar); });
                td.appendChild(b);
            }
            linha.appendChild(td);
        }

        function desenhar(resultado) {
            corpo.innerHTML = '';
            var editar = tabela.getAttribute('data-editar');
            var excluir = tabela.getAttribute('data-excluir');
            resultado.itens.forEach(function (item) {
                var linha = document.createElement('tr');
                colunas.forEach(function (coluna) { if (coluna.hasAttribute('data-campo') || coluna.hasAttribute('data-link') || coluna.hasAttribute('data-acao') || coluna.hasAttribute('data-caixa')) { celula(linha, coluna, item); } });
                var id = valor(item, chave);
                if (editar !== null || excluir !== null) {
                    var td = document.createElement('td');
                    if (editar !== null) {
                        var a = document.createElement('a');
                        a.href = editar.replace(/\/$/, '') + '/' + encodeURIComponent(id);
                        a.textContent = 'Editar';
                        td.appendChild(a);
                    }
                    if (excluir !== null) {
                        var b = document.createElement('button');
                        b.type = 'button';
                        b.textContent = 'Excluir';
                        b.setAttribute('data-metodo', 'DELETE');
                        b.setAttribute('data-confirmar', 'Excluir este registro?');
                        var url = excluir ? preencherModelo(excluir, item) : tabela.getAttribute('data-api').replace(/\?.*$/, '') + '/' + encodeURIComponent(id);
                        b.addEventListener('click', function () { acao(b, url, carregar); });
                        td.appendChild(b);
                    }
                    linha.appendChild(td);
                }
                corpo.appendChild(linha);
            });
            if (!resultado.itens.length) {
                var vazio = document.createElement('tr'), td0 = document.createElement('td');
                td0.colSpan = colunas.length || 1;
                td0.textContent = 'Nenhum registro encontrado.';
                vazio.appendChild(td0);
                corpo.appendChild(vazio);
            }
            paginas.innerHTML = '';
            if (tamanho > 0 && resultado.total > tamanho) {
                var pagina = Math.floor(estado.inicio / tamanho) + 1, total = Math.ceil(resultado.total / tamanho);
                var anterior = document.createElement('button'), proxima = document.createElement('button');
                anterior.type = proxima.type = 'button';
                anterior.textContent = 'Anterior';
                proxima.textContent = 'Próxima';
                anterior.disabled = pagina <= 1;
                proxima.disabled = pagina >= total;
                anterior.addEventListener('click', function () { estado.inicio -= tamanho; carregar(); });
                proxima.addEventListener('click', function () { estado.inicio += tamanho; carregar(); });
                paginas.appendChild(anterior);
                paginas.appendChild(document.createTextNode(' Página ' + pagina + ' de ' + total + ' (' + resultado.total + ' registros) '));
                paginas.appendChild(proxima);
            }
        }

        if (busca) {
            busca.addEventListener('submit', function (evento) { evento.preventDefault(); estado.inicio = 0; carregar(); });
            busca.addEventListener('change', function () { estado.inicio = 0; carregar(); });
        }
        carregar();
    }

    document.addEventListener('DOMContentLoaded', function () {
        mensagemDoCookie();
        [].forEach.call(document.querySelectorAll('table[data-api]'), iniciarLista);
        [].forEach.call(document.querySelectorAll('fieldset[data-campos]'), iniciarCampos);
        [].forEach.call(document.querySelectorAll('form[data-api]'), iniciarFormulario);
        [].forEach.call(document.querySelectorAll('select[data-api]'), function (select) { if (!select.form || !select.form.hasAttribute('data-api')) { carregarOpcoes(select); } });
        [].forEach.call(document.querySelectorAll('input[data-pesquisar]'), iniciarPesquisa);
        [].forEach.call(document.querySelectorAll('[data-acao]'), function (botao) {
            if (botao.tagName === 'TH') { return; }
            botao.addEventListener('click', function (evento) { evento.preventDefault(); acao(botao, botao.getAttribute('data-acao')); });
        });
    });
})();

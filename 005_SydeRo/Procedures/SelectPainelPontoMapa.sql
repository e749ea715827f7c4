CREATE PROCEDURE [dbo].[SelectPainelPontoMapa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @CaminhoImagem VARCHAR(MAX) = NULL,
    @CaminhoImagemPDV VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The map of the clock panel of the day of @Data, for the company's active users narrowed by id
    -- and current cargo (lists of ids joined by commas, NULL or empty: all): each clock note (Tipo
    -- 'Ponto': the user, his image under @CaminhoImagem, time, note and place kinds, position) and
    -- each store the users checked in at that day (Tipo 'PDV': the store, its logo under
    -- @CaminhoImagemPDV, the check-in time, the store's position and address), by time.
    -- @IdUsuario is the user asking.
    SELECT M.Nome, M.Imagem, M.Hora, M.Latitude, M.Longitude, M.TipoApontamento, M.TipoLocalIntermediario, M.Tipo, M.Endereco
    FROM (SELECT U.Nome, ISNULL(@CaminhoImagem, '') + U.Imagem AS Imagem, L.Hora, ISNULL(L.Latitude, 0) AS Latitude, ISNULL(L.Longitude, 0) AS Longitude,
                 TA.Nome AS TipoApontamento, TL.Nome AS TipoLocalIntermediario, 'Ponto' AS Tipo, CAST(NULL AS VARCHAR(10)) AS Endereco, U.Id AS IdUsuario
          FROM [dbo].[Deslocamento] D
          INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
          INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
          LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
          LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
          WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1 AND D.Ativo = 1 AND D.DataReferencia = CONVERT(VARCHAR(8), @Data, 112)
          UNION ALL
          SELECT C.Nome, ISNULL(@CaminhoImagemPDV, '') + C.Logo, LEFT(CONVERT(VARCHAR(8), AC.CheckIn, 108), 5), ISNULL(C.Latitude, 0), ISNULL(C.Longitude, 0),
                 NULL, NULL, 'PDV', COALESCE(E.Logradouro, C.Logradouro) + ', ' + COALESCE(E.Numero, C.Numero) + ' - ' + COALESCE(E.Bairro, C.Bairro)
                 + ', ' + COALESCE(E.Cidade, C.Cidade) + '/' + COALESCE(E.UF, C.UF),
                 U.Id
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                       FROM [dbo].[ClienteEndereco] CE
                       INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                       INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                       INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                       WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                       ORDER BY CE.Id DESC) E
          WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1 AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = CAST(@Data AS DATE)) M
    WHERE (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(M.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
    ORDER BY M.Hora, M.Tipo, M.Nome
END

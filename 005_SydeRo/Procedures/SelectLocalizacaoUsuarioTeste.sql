CREATE PROCEDURE [dbo].[SelectLocalizacaoUsuarioTeste]
    @IdUsuario INT,
    @DataAtualizacao DATETIME,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active positions recorded since @DataAtualizacao of the user and of the user's current
    -- subordinates, in time order, each with the user's current role, the client, functionality
    -- and location type, and the image address.
    SELECT L.IdAvaliacao, L.IdCliente, L.IdEmpresa, L.IdJsonRetorno, L.IdTipoFuncionalidade, L.IdTipoLocalizacao,
           L.IdUsuario, L.Altitude, C.Nome AS Cargo, CL.Nome AS Cliente, NULL AS Cor,
           CONVERT(VARCHAR(19), L.DataInclusao, 120) AS Data, L.GPS, @CaminhoImagem + U.Imagem AS Imagem,
           L.ImeiPrimario, L.ImeiSecundario, L.Latitude, L.Longitude, L.NomeEquipamento, L.NumeroTelefone,
           L.Precisao, L.StatusBateria, L.StatusRede, L.Tempo, TF.Nome AS TipoFuncionalidade,
           TL.Nome AS TipoLocalizacao, U.Nome AS Usuario, L.Velocidade
    FROM [dbo].[LocalizacaoUsuarioNovo] L
    INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario AND U.Ativo = 1
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    LEFT JOIN [dbo].[Cliente] CL ON CL.Id = L.IdCliente
    LEFT JOIN [dbo].[Valor] TF ON TF.Id = L.IdTipoFuncionalidade
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalizacao
    WHERE L.Ativo = 1
      AND L.DataInclusao >= @DataAtualizacao
      AND (L.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H
                      WHERE H.IdUsuario = L.IdUsuario AND H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL))
    ORDER BY U.Nome, L.DataInclusao
END

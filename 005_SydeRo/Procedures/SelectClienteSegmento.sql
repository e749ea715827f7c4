CREATE PROCEDURE [dbo].[SelectClienteSegmento]
    @IdUsuario INT,
    @Data NVARCHAR(30) = NULL
AS
BEGIN
    -- Each active client of the user's wallet paired with each active form of the user's current
    -- roles that is linked to the client's segment; a @Data keeps the clients whose record or
    -- wallet link was included or changed on or after it, NULL keeps all.
    SELECT DISTINCT C.Id AS IdCliente, F.Id AS IdFormulario, C.IdSegmento, FS.Ativo
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    INNER JOIN [dbo].[FormularioSegmento] FS ON FS.IdSegmento = C.IdSegmento AND FS.Ativo = 1
    INNER JOIN [dbo].[Formulario] F ON F.Id = FS.IdFormulario AND F.Ativo = 1
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UCa ON UCa.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UCa.IdUsuario = @IdUsuario AND UCa.Ativo = 1 AND UCa.DataFim IS NULL)
      AND (@Data IS NULL
           OR ISNULL(C.DataAtualizacao, C.DataInclusao) >= CAST(@Data AS DATETIME)
           OR ISNULL(UC.DataAtualizacao, UC.DataInclusao) >= CAST(@Data AS DATETIME))
    ORDER BY C.Id, F.Id
END
